namespace LanneVik.LoginModel
{
    /// <summary>
    /// The model module the LanneVik.LoginModel.LoginModel type family is generated from. Its formatter records it
    /// with ObjectType.RegisterClassType; the family's types are the classes of this namespace.
    /// </summary>
    public static class LoginModel
    {
    }
}
