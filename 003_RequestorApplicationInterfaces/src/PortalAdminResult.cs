/*
 * Data for portal administration: the Portal entity with its categories, its spaces, its items
 * without image data and the available languages.
 */
using Requestor.Domain.Model.DataTypes;
using Requestor.Domain.Model.Entities;
using Requestor.Domain.Model.Enumerations;
using System.Collections.Generic;

namespace Requestor.Application.Interfaces
{
    public class PortalAdminResult
    {
        public Portal Portal { get; set; }
        
        public IEnumerable<PortalCategory> Categories { get; set; }

        public IEnumerable<PortalSpace> Spaces { get; set; }   
        
        public IEnumerable<PortalItemWithoutImage> Items { get; set; }

        public IEnumerable<LanguageEnum> Languages { get; set; }
    }
}
