namespace Entidades.Distribucion
{
    /// <summary>Relations Traspaso loads: its lines.</summary>
    public enum relTraspaso
    {
        DetailTraspaso
    }
}
