namespace Requestor.Domain.Repository
{
    using Requestor.Domain.Enumerations;
    using System;

    /// <summary>
    /// Nakon poziva storedprocedure nalazi se u rezultatu podataka o Agentu/Provider-u 
    /// 
    /// Uz iste dobiva se i broj nepročitanih poruka za svakog Agenta/Provider-a
    /// također još dobiva se zadnje poruke svakog agenta u skupini agent i zadnja poruka bilo kojeg agenta. 
    /// 
    /// </summary>
    public class ChatMessengerOperator
    {
        /// <summary>
        /// Entitetska oznaka providera.
        /// </summary>
        public string OperatorProviderKey { get; set; }
        /// <summary>
        /// Vrijeme zadnje aktivnosti na chatu, ukoliko je to moguće izlistati povijest aktivnosti
        /// </summary>
        public DateTime? LastActivity { get; set; }
        /// <summary>
        /// Broj nepročitanih poruka kod agenta
        /// </summary>
        public int? UnspottedMessagesCount { get; set; }
        /// <summary>
        /// Datum zadnje poruke bez obzira posljana ili primljena
        /// </summary>
        public DateTime? LastMessageDate { get; set; }
        /// <summary>
        /// Datum nepročitane poruke
        /// </summary>
        public DateTime? LastUnspottedMessageDate { get; set; }
        /// <summary>
        /// Tip nepročitane poruke
        /// </summary>
        public ChatMessageType? LastUnspottedMessageType { get; set; }
        /// <summary>
        /// Tekst nepročitane poruke
        /// </summary>
        public string LastUnspottedMessageText { get; set; }
        /// <summary>
        /// Entietsk oznaka agenta/providera koji je poslao zadnju nepročitanu poruku.
        /// </summary>
        public string LastUnspottedMessageSenderProviderKey { get; set; }
        /// <summary>
        /// Puno ime agenta/providera koji je poslao zadnju nepročitanu poruku.
        /// </summary>
        public string LastUnspottedMessageSenderFullName { get; set; }
    }
}
