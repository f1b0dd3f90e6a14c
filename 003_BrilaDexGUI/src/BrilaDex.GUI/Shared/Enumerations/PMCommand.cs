namespace BrilaDex.GUI.Shared.Enumerations
{
    /// <summary>
    /// Command byte of a controller server packet: u16 length, u8 command, u8 modifiers, payload.
    /// </summary>
    public enum PMCommand : byte
    {
        // Client to server
        SubscribeAction = 0x01,
        BtnActionPush = 0x02,
        BtnActionPull = 0x03,
        NumValActionPush = 0x04,
        StrValActionPush = 0x05,
        ResumePrep = 0x06,
        AccControlSetReadonly = 0x07,
        AccControlChangePwd = 0x08,

        // Server to client
        MotorControlsData = 0x81,
        HBOC = MotorControlsData,
        PinStatus = 0x82,
        HSTA = PinStatus,
        FileNeeded = 0x83,
        FC = FileNeeded,
        CloseFile = 0x84,
        FB = CloseFile,
        ActionOnControl = 0x85,
        MD = ActionOnControl,
        AcceptAccControl = 0x86,
        REAC = AcceptAccControl,
        NotificationRequest = 0x87
    }
}
