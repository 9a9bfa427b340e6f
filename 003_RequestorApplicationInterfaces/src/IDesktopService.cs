/*
 * Declares a per-user desktop of groups holding items such as views and sticky notes. Groups are
 * created, edited, moved and deleted, items are placed at a position in a group, and item names,
 * colors and note text are saved. Every member takes the user's provider key.
 */
using System.Collections.Generic;
using System.Linq;
using Requestor.Domain.Model.Entities;
using View = Requestor.Domain.Model.Entities.View;

namespace Requestor.Application.Interfaces
{
    public interface IDesktopService
    {
        int CreateGroup(string name, string userProviderKey);
        List<DesktopGroup> GetDesktopGroups(string userProviderKey);
        void SetPositionAndGroup(string userProviderKey, int itemId, int position, int groupId);
        bool DeleteGroup(int id, string userProviderKey);
        void EditGroup(int id, string name, string userProviderKey);
        IQueryable<View> ViewsForGroup(string userProviderKey);
        List<DesktopView> AddViewsOnDesktop(int groupId, string userProviderKey, List<int> viewsIds);
        DesktopGroup GetDesktopGroup(int id, string userProviderKey);
        void RemoveDesktopItem(int id, string userProviderKey);
        DesktopView SaveDesktopViewName(int id, string userProviderKey, string name);
        DesktopItem SaveDesktopItemColor(int id, string userProviderKey, string color);
        DesktopStickyNote NewDesktopStickyNote(int groupId, string userProviderKey);
        DesktopStickyNote SaveStickyNoteText(int id, string userProviderKey, string text);
        /// <summary>
        /// Takes a direction flag rather than a target index.
        /// </summary>
        void MoveDesktopGroup(int id, string userProviderKey, bool incrementIndex);
        IQueryable<View> GetVisibleDesktopViews(string userProviderKey);
    }
}
