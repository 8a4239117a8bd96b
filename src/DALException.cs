namespace Data
{
    using System;

    /// <summary>
    /// The single exception type thrown by DALEntity and its subclasses for database failures.
    /// </summary>
    public class DALException : Exception
    {
        //
        // Constructor en Clase Base.
        //
        public DALException()
            : base() { }

        //
        // Constructor con Mensaje.
        //
        public DALException(string message)
            : base(message) { }

        //
        // Constructor con Mensaje y Exepción.
        //
        public DALException(string message, Exception InnerEx)
            : base(message, InnerEx) { }

    }
}
