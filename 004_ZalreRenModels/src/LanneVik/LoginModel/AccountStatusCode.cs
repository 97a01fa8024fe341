/*
 * Names each result a login or account request can report, from success through version, account,
 * server-state and validation failures.
 */
namespace LanneVik.LoginModel
{
    public enum AccountStatusCode
    {
        /// <summary>
        /// None is the zero value, so an unset field of this type reads as None.
        /// </summary>
        None,
        Successful,
        PasswordIncorrect,
        RequestNewVersion,
        UserIdExists,
        UserIdInvalid,
        RequestNewResource,
        RequestNewAppVersion,
        RequestNewResVersion,
        NoUser,
        OperatorFobbiden,
        ServerClosed,
        PublicTestEnded,
        Maintenance,
        InternalError,
        OperatorError,
        OptionalNewVersion,
        AccountUpgradeFailed,
        AccountIsCreated,
        TokenExpired,
        AccountExpired,
        ValidationFailed
    }
}
