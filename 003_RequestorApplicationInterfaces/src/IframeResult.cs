/*
 * Pairs an Iframe entity with a URL string named ReplacedUrlEncoded.
 */
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public class IframeResult
    {
        public Iframe Iframe;

        public string ReplacedUrlEncoded;
    }
}
