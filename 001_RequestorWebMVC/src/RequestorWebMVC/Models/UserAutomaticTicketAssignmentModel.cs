namespace RequestorWebMVC.Models
{
    /// <summary>
    /// One automatic ticket assignment and whether the signed-in operator is available for it.
    /// </summary>
    public class UserAutomaticTicketAssignmentModel
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public bool AllowToOperatorsChangeHisAvailability { get; set; }

        public bool Available { get; set; }
    }
}
