/*
 * Declares note operations where reads and sorting are scoped by user provider key, while Save and
 * Edit return a note and Delete takes only an id.
 */
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public interface INoteService
    {
        Note Get(int id, string userProviderKey);
       
        List<Note> GetAll(string userProviderKey);
        Note Save(Note note);       
        Note Edit(Note note);    
        void Delete(int id);
        void SortNote(List<int> sortedIds, string userProviderKey);
    }
}
