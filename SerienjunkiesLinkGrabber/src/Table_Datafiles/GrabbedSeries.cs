/*
 * Maps one GrabbedSeries row and derives a short key from its name, ending in a dot.
 */
using System;
using System.Data.SQLite;
using Dapper;

namespace Serienjunkies_LinkGrabber.Table_Datafiles
{
    class GrabbedSeries
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string URL { get; set; }
        public bool Aktiv { get; set; }

        /// <summary>
        /// erzeugt den Identfisierungs anhand des Titels für das Laden der Episodes
        /// </summary>
        public string Identifi
        {
            get
            {
                string id = string.Empty;

                // This one exact name uses its second word, the others their first; a null Name
                // throws here.
                if (this.Name == "Disney Micky Maus Wunderhaus")
                {
                    id = this.Name.Split(' ')[1];
                }
                else
                {
                    id = this.Name.Split(' ')[0];
                }

                // Both straight and typographic apostrophes are removed, so "Bob's Show" gives
                // "Bobs."
                id = id.Replace("'", string.Empty);
                id = id.Replace("’", string.Empty);
                id = (id + ".");

                return id;
            }
        }
    }
}
