/*
 * Declares embedded frames with a name, URL, height, area and flags for active, collapsed and
 * operators only, sorted by an id list. GetIframes returns results for one area and user, taking
 * the user's name and language and an optional ticket that defaults to null.
 */
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface IIframeService
    {
        List<Iframe> GetAllSorted();
        Iframe Get(int id);
        int Insert(string name, string url, bool active, bool collapsed, bool operatorsOnly, int height, IframeAreaEnum area);
        void Update(int id, string name, string url, bool active, bool collapsed, bool operatorsOnly, int height, IframeAreaEnum area);
        void Delete(int id);
        void Active(int id, bool active);
        void SortIframes(List<int> ids);
        List<IframeResult> GetIframes(IframeAreaEnum area, string userProviderKey, bool isOperator, string userFullname, LanguageEnum language, Ticket ticket = null);
    }
}
