/*
 * Three authentication modes numbered 0 to 2; GeneratePassword is 0 and so the default value.
 */
namespace Requestor.Domain.Enumerations
{
    public enum AutheticationTypeEnum
    {
        GeneratePassword = 0,
        ManualPassword = 1,
        EmailVerification = 2
    }
}
