/*
 * Holds the per-country holiday calendar read from an XML file in the web application's Resources
 * folder. Load deserializes the whole file with XmlSerializer into Countries, each with a list of
 * named holidays given as day-and-month start and end points, plus flags for whether Good Friday
 * and Easter Monday are observed. Every call to Load reads and parses the file again; nothing is
 * cached here.
 */
using System.IO;
using System.Web;
using System.Web.Hosting;
using System.Xml.Serialization;

namespace Requestor.Application.Core.Holidays
{

    /// <summary>
    /// Existing localities with their holidays in XML
    /// </summary>
    public class LocalityHolidays
    {

        #region Fields

        /// <summary>
        /// The virtual path is mapped to a physical path once, when the type is first used, through
        /// the hosting environment.
        /// </summary>
        private static readonly string FileNameAndPath = HostingEnvironment.MapPath("~/Resources/Holidays/LocalityHolidays.xml");

        #endregion

        #region Properties

        /// <summary>
        /// Public fields are what XmlSerializer reads, so the XML element names must match these
        /// field names.
        /// </summary>
        public System.Collections.Generic.List<Country> Countries;

        #endregion

        #region Class

        /// <summary>
        /// Easter days observed by a country
        /// </summary>
        public class Easter
        {
            /// <summary>
            /// Friday and Monday say whether the country observes Good Friday and Easter Monday.
            /// </summary>
            public string Name; public bool Friday; public bool Monday;
        }

        /// <summary>
        /// Countries list
        /// </summary>
        public class Country
        {
            public string Name;
            public Easter Easter;
            public System.Collections.Generic.List<Holiday> Holidays;
        }

        /// <summary>
        /// Holiday
        /// </summary>
        public class Holiday
        {
            public string Name;
            /// <summary>
            /// Start and End carry only a day and a month, so a holiday falls on the same dates
            /// every year.
            /// </summary>
            public DayOfYear Start;
            public DayOfYear End;
        }

        /// <summary>
        /// DayOfYear
        /// </summary>
        public class DayOfYear
        {
            public int Day;
            public int Month;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads from the xml file
        /// </summary>
        public static LocalityHolidays Load()
        {

            var serializer = new XmlSerializer(typeof(LocalityHolidays));

            // The file is opened read-only with FileShare.Read so several loads can read it at
            // once; a missing file throws, and malformed XML makes Deserialize throw.
            using (var objMemoryStream = new FileStream(FileNameAndPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (TextReader reader = new StreamReader(objMemoryStream))
            {
                var _LocalityHolidays = (LocalityHolidays)serializer.Deserialize(reader);
                return _LocalityHolidays;
            }
        }

        #endregion



    }

}
