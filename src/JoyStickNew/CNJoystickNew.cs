namespace JoyStickNew
{
    public class CNJoystickNew : CNAbstractController
    {
    }
}
