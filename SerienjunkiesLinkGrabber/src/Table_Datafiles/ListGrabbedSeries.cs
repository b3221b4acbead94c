/*
 * Loads GrabbedSeries rows from the SQLite database once, while constructing, through Dapper: only
 * rows with Aktiv = 1 by default, or every row when inklDeaktive is true.
 */
using Dapper;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;

namespace Serienjunkies_LinkGrabber.Table_Datafiles
{
    class ListGrabbedSeries
    {       
        public ListGrabbedSeries(bool inklDeaktive = false)
        {
            ListOfGrabbedSeries = new List<GrabbedSeries>();

            // Dapper opens the closed connection for the query, and the using block disposes it
            // afterwards.
            using (SQLiteConnection conn = new SQLiteConnection(Globe.ConnetionsString))
            {
                if (inklDeaktive)
                {
                    ListOfGrabbedSeries = conn.Query<GrabbedSeries>("Select * from GrabbedSeries").ToList();
                }
                else
                {
                    ListOfGrabbedSeries = conn.Query<GrabbedSeries>("Select * from GrabbedSeries where Aktiv = 1 ").ToList();
                }                             
            }
        }

        public List<GrabbedSeries> ListOfGrabbedSeries { get; set; }

    }
}
