/*
 * Holds an IChangeable object and a flag marking it as a new instance, both fixed at construction.
 */
using Requestor.Domain.Model.Chat;

namespace Requestor.Application.Core.Chat
{
    public class ChangeableObjectEventArgs
    {
        /// <summary>
        /// newInstance defaults to false.
        /// </summary>
        public ChangeableObjectEventArgs(IChangeable changeableObject, bool newInstance = false)
        {
            this.ChangeableObject = changeableObject;
            this.NewInstance = newInstance;
        }
        public IChangeable ChangeableObject { get; private set; }
        public bool NewInstance { get; private set; }
    }
}
