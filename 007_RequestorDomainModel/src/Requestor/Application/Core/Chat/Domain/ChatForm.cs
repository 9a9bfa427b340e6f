using Requestor.Domain.Model.Enumerations;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
namespace Requestor.Application.Core.Chat.Domain
{
    #region JustForNewtonsoftJson
    /// <summary>
    /// Hält die im Chat abgefragten Informationen eines Besuchers
    /// </summary>
    public class ChatForm
    {
        /// <summary>
        /// Local Key des Chat-Profiles mit den Informationen, nach denen der Besucher
        /// gefragt wurde
        /// </summary>
        public Guid ChatProfileKey { get; set; }

        /// <summary>
        /// Name des Besuchers
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// E-Mail des Besuchers
        /// </summary>
        public string Email { get; set; }
        /// <summary>
        /// Telefonnummer des Besuchers
        /// </summary>
        public string Telephone { get; set; }

        /// <summary>
        /// Val is an object, so its runtime type after JSON deserialization depends on the
        /// serializer and not on Type.
        /// </summary>
        public class ChatCustomFormField
        {
            public int Id { get; set; }

            public ChatProfileCustomFormFieldType Type { get; set; }

            public object Val { get; set; }
        }

        /// <summary>
        /// Can be null if absent from the input.
        /// </summary>
        public IEnumerable<ChatCustomFormField> CustomFields { get; set; }
    }
    #endregion
}
