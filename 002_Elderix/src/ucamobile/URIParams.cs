namespace ucamobile
{
    /// <summary>
    /// The tel: URI parameters (RFC 3966) that a call link carries on to the page; any other
    /// parameter is dropped by App.ProcessCallUri.
    /// </summary>
    internal enum URIParams
    {
        [StringEnumValue("ext=")]
        Extension,
        [StringEnumValue("isub=")]
        IsdnSubaddress,
        [StringEnumValue("phone-context=")]
        PhoneContext
    }
}
