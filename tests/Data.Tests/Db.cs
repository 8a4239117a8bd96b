using System.Configuration;
using MySql.Data.MySqlClient;

namespace Data.Tests;

/// <summary>Test helpers: unique keys, and SQL for data that no class of src/ writes.</summary>
static class Db
{
    static long last = DateTime.UtcNow.Ticks % 1_000_000_000_000;

    /// <summary>A numeric key no other test uses (numeric, so that Search(long) can find it).</summary>
    public static string NewId() => Interlocked.Increment(ref last).ToString();

    /// <summary>A key no other test uses, for INT columns.</summary>
    public static int NewInt() => (int)(Interlocked.Increment(ref last) % 2_000_000_000);

    public static int Execute(string sql, params (string Name, object Value)[] parameters)
    {
        using var connection = new MySqlConnection(ConfigurationManager.AppSettings["CadenaConexion"]);
        connection.Open();
        using var command = new MySqlCommand(sql, connection);
        foreach (var (name, value) in parameters)
            command.Parameters.AddWithValue(name, value);
        return command.ExecuteNonQuery();
    }
}
