/// <summary>
/// Names the popup kinds that can be requested and three queue priorities, from Low to High.
/// </summary>
public enum EPopup
{
    GenericPopup,
    InputFieldPopup,
    PasswordInputFieldPopup,
    EmptyBlocker,
    CreateAccountPopup,
    AccountWelcomePopup,
    AccountLoginAndPass,
    DLCDescription,
    AllDLCInfo
}

public enum EPopupQueue
{
    Low,
    Medium,
    High
}
