/*
 * Carries Sla entities to a view; the constructor leaves Slas null until assigned.
 */
using Requestor.Application.Interfaces;
using Requestor.Domain.Model.Entities;
using System.Collections.Generic;


namespace RequestorWebMVC.Models
{
    public class SlaListModel
    {
        public List<Sla> Slas;
        public SlaListModel()
        {
        }
    }
}
