namespace Requestor.Domain.Model.Enumerations
{
    /// <summary>
    /// The numbering starts at 1, so a default value of 0 matches no member.
    /// </summary>
    public enum ChatProfileShowTypeEnum
    {
        /// <summary>
        /// Immer anzeigen
        /// </summary>
        Always = 1,
        /// <summary>
        /// Zeiten aus einem angehaengten Kalender
        /// </summary>
        Calendar = 2,
        /// <summary>
        /// Chat nur anzeigen, wenn Operatoren online sind
        /// </summary>
        IfOperatorsAreOnline = 3
    }
}
