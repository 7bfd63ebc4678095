using System;

#pragma warning disable 1591

internal class AsnFormatException : Exception
{
    public AsnFormatException(string message) : base(message) { }
}

internal class AsnDecodeException : Exception
{
    public AsnDecodeException(string message) : base(message) { }
}

internal class AsnTypeException : Exception
{
    public AsnTypeException(string message) : base(message) { }
}
