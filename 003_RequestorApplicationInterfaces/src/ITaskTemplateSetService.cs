/*
 * Declares create, read, update and delete calls for task template sets keyed by int id, plus one
 * call that starts tasks for a given Ticket from the sets.
 */
using System.Collections.Generic;
using Requestor.Domain.Model.Entities;

namespace Requestor.Application.Interfaces
{
    public interface ITaskTemplateSetService
    {
        void Insert(TaskTemplateSet taskTemplate);
        List<TaskTemplateSet> GetAll();
        TaskTemplateSet Get(int id);
        void Update(int id, TaskTemplateSet taskTemplate);
        void Delete(int id);

        void InitiateTasksFromTemplateSets(Ticket ticket);
    }
}
