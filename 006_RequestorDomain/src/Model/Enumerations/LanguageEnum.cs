/*
 * Members carry no explicit values, so en is 0, de 1, cs 2 and sk 3.
 */
namespace Requestor.Domain.Model.Enumerations
{
    public enum LanguageEnum
    {
        en,
        de,
        cs,
        sk
    }
}
