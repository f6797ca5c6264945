namespace HIMS101920222486
{
    /// <summary>
    /// Positions in the controller's system parameter bytes that give each card field's width
    /// (as XProtocol.HP2400CardDataBinary reads them).
    /// </summary>
    enum SysParamIndex
    {
        CardLen = 2,
        PasswordLen = 3,
        SMessageLen = 4,
        VaildLen = 5,
        UserLenLen = 6,
        ElevatorLen = 7,
        FeatureLen = 8
    }
}
