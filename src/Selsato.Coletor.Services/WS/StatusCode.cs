namespace Selsato.Coletor.WS
{
    /// <summary>
    /// Values follow HTTP codes, except that 404 is named as an expired session token.
    /// </summary>
    public enum StatusCode
    {
        OK = 200,
        CREATED = 201,
        Bad_Request = 400,
        FORBIDDEN=403,
        SESSIONTOKENEXPIRED=404,
        SERVERERROR=500,
        REQUESTERROR=502
    }
}
