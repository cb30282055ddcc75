/*
 * Wraps the local SQLite store at App.DB_PATH for the Ridic, Polozka, Zakaznik, ObjednavkaPolozky
 * and Objednavka tables. Every method opens its own connection in a using block and closes it on
 * return, so no connection is shared between calls. The existOrInsert and InsertifNotExist methods
 * look a row up by id, or by the id pair for ObjednavkaPolozky, and call a private Insert method
 * only when nothing is found. Loading the same records again therefore adds no duplicates. The
 * read methods assemble order data: getPolozky joins ObjednavkaPolozky rows to Polozka rows, and
 * getDataJson and getObjednavkyData combine an Objednavka with its Zakaznik and those items into
 * ObjednavkaDataJson objects. The DeleteAll methods empty a table by dropping and recreating it.
 */
using Diplomka.Model;
using SQLite;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Windows.Storage;

namespace Diplomka.DataAccessLayer
{
    /// <summary>
    /// Most members are static, but existRidic, DeleteRidic, DeleteAllPolozky, DeleteAllZakaznik
    /// and DeleteAllPolozkaObjednavky are instance methods and need an instance of this class to be
    /// called.
    /// </summary>
    class DatabaseContext
    {
        private SQLiteConnection dbConn;
        /// <summary>
        /// Returns true when at least one Ridic row matches both login and password exactly. Both
        /// values are passed as ? parameters, and only the first match is read.
        /// </summary>
        public static bool verifyRidic(String login, String password)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Ridic>("select * from ridic where login = ? and password = ?", login, password).FirstOrDefault();
                if (existingconact != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Inserts the given driver only when no row with its id exists yet. An existing row is
        /// left as stored, even if its other columns differ from exist. The lookup and the insert
        /// run on separate connections.
        /// </summary>
        public static void InsertifNotExistRidic(Ridic exist)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Ridic>("select * from ridic where id =" + exist.id).FirstOrDefault();
                if (existingconact == null)
                {
                    InsertRidic(exist);
                }
            }
        }
        /// <summary>
        /// Returns the first Ridic matching login and password, or null when none matches, so a
        /// caller must check the result before using it.
        /// </summary>
        public static Ridic getRidic(String login,string password)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                
                    var existingconact = dbConn.Query<Ridic>("select * from ridic where login = ? and password = ?", login, password).FirstOrDefault();
                return existingconact;
            }
         }
        /// <summary>
        /// True when a Ridic row with this id exists.
        /// </summary>
        public bool existRidic(int id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Ridic>("select * from ridic where id =" + id).FirstOrDefault();
                if (existingconact != null)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Inserts inside a transaction on its own connection. Within this class it is reached only
        /// after InsertifNotExistRidic has found no row with the same id.
        /// </summary>
        private static void InsertRidic(Ridic novyRidic)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(novyRidic);
                });
            }
        }
        /// <summary>
        /// Deletes the driver with this id if one is stored; an unknown id does nothing.
        /// </summary>
        public void DeleteRidic(int ridic_id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Ridic>("select * from ridic where id =" + ridic_id).FirstOrDefault();
                if (existingconact != null)
                {
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Delete(existingconact);
                    });
                }
            }
        }
        /// <summary>
        /// Same insert-if-missing rule as for Ridic, keyed on the Polozka id; a stored item keeps
        /// its current values.
        /// </summary>
        public static void existOrInsertPolozka(Polozka exist)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Polozka>("select * from polozka where id =" + exist.id).FirstOrDefault();
                if (existingconact == null)
                {
                    InsertPolozka(exist);
                }
            }
        }

        private static void InsertPolozka(Polozka novaPolozka)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(novaPolozka);
                });
            }
        }

        /// <summary>
        /// Returns the Polozka with this id, or null when there is none.
        /// </summary>
        public static Polozka getPolozka(int id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Polozka>("select * from polozka where id =" + id).FirstOrDefault();
                return existingconact;
            }
        }

        /// <summary>
        /// Dropping and recreating the table removes every row and rebuilds the table from the
        /// current Polozka class.
        /// </summary>
        public void DeleteAllPolozky()
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.DropTable<Polozka>();
                dbConn.CreateTable<Polozka>();
                dbConn.Dispose();
                dbConn.Close();    
            }
        }

        /// <summary>
        /// Insert-if-missing for customers, keyed on the Zakaznik id; a stored customer is not
        /// updated.
        /// </summary>
        public static void existOrInsertZakaznik(Zakaznik exist)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Zakaznik>("select * from zakaznik where id =" + exist.id).FirstOrDefault();
                if (existingconact == null)
                {
                    InsertZakaznik(exist);
                }
            }
        }
        private static void InsertZakaznik(Zakaznik novaPolozka)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(novaPolozka);
                });
            }
        }
        /// <summary>
        /// Returns the customer with this id, or null when there is none.
        /// </summary>
        public static Zakaznik getZakaznik(int id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Zakaznik>("select * from zakaznik where id =" + id).FirstOrDefault();
                return existingconact;
            }
        }

        /// <summary>
        /// Removes all customers by dropping and recreating the Zakaznik table.
        /// </summary>
        public void DeleteAllZakaznik()
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.DropTable<Zakaznik>();
                dbConn.CreateTable<Zakaznik>();
                dbConn.Dispose();
                dbConn.Close();
            }
        }

        /// <summary>
        /// Builds the item list of one order. Each ObjednavkaPolozky row of the order becomes a new
        /// Polozka built from the stored item, read by getPolozka on a second connection while this
        /// one stays open. For example, rows (order 5, item 2, pocet 3) and (order 5, item 7, pocet
        /// 1) give two Polozka objects with pocet 3 and 1. An order with no rows gives an empty
        /// list.
        /// </summary>
        public static List<Polozka> getPolozky(int objednavka_id)
        {
            List<Polozka> polozkyvObjednavce = new List<Polozka>();
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var radky = dbConn.Query<ObjednavkaPolozky>("select * from objednavkapolozky where objednavky_id =" + objednavka_id);
                if (radky != null)
                {
                    foreach (ObjednavkaPolozky polozkaobj in radky)
                    {
                        Polozka novaPolozka = new Polozka(getPolozka(polozkaobj.polozky_id));
                        // The quantity recorded for this order replaces the pocet carried over
                        // from the stored item.
                        novaPolozka.pocet = polozkaobj.pocet;
                        polozkyvObjednavce.Add(novaPolozka);
                    }
                }
            }
            return polozkyvObjednavce;
        }

        /// <summary>
        /// An order item is identified by the pair of order id and item id. A second row with the
        /// same pair is not inserted, even if its pocet differs.
        /// </summary>
        public static void existOrInsertObjednavaPolozka(ObjednavkaPolozky exist)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<ObjednavkaPolozky>("select * from objednavkapolozky where objednavky_id =" + exist.objednavky_id + " and polozky_id =" + exist.polozky_id).FirstOrDefault();
                if (existingconact == null)
                {
                    InsertObjednavkaPolozky(exist);
                }
            }
        }

        private static void InsertObjednavkaPolozky(ObjednavkaPolozky novaPolozka)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(novaPolozka);
                });
            }
        }
        /// <summary>
        /// Removes all order-item links by dropping and recreating the ObjednavkaPolozky table.
        /// </summary>
        public void DeleteAllPolozkaObjednavky()
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.DropTable<ObjednavkaPolozky>();
                dbConn.CreateTable<ObjednavkaPolozky>();
                dbConn.Dispose();
                dbConn.Close();
            }
        }


        /// <summary>
        /// Insert-if-missing for orders, keyed on id. An order that is already stored is not
        /// changed here; UpdateObjednavka does that.
        /// </summary>
        public static void existOrInsertObjednavka(Objednavka exist)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Objednavka>("select * from objednavka where id =" + exist.id).FirstOrDefault();
                if (existingconact == null)
                {
                    InsertObjednavka(exist);
                }
            }
        }

        private static void InsertObjednavka(Objednavka novaPolozka)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.RunInTransaction(() =>
                {
                    dbConn.Insert(novaPolozka);
                });
            }
        }
        /// <summary>
        /// Returns the order with this id, or null when there is none.
        /// </summary>
        public static Objednavka getObjednavka(int id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var objednavka = dbConn.Query<Objednavka>("select * from objednavka where id =" + id).FirstOrDefault();
                return objednavka;
            }
        }
        /// <summary>
        /// Copies only edit_time and stav_objednavky_id from contact onto the stored row and saves
        /// it in a transaction. All other columns keep their stored values, and an id with no
        /// stored row is ignored.
        /// </summary>
        public static void UpdateObjednavka(Objednavka contact)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                var existingconact = dbConn.Query<Objednavka>("select * from objednavka where id =" + contact.id).FirstOrDefault();
                if (existingconact != null)
                {
                    existingconact.edit_time = contact.edit_time;
                    existingconact.stav_objednavky_id = contact.stav_objednavky_id;
                    dbConn.RunInTransaction(() =>
                    {
                        dbConn.Update(existingconact);
                    });
                }
            }
        }
        /// <summary>
        /// Removes all orders by dropping and recreating the Objednavka table. Unlike the other
        /// DeleteAll methods, it is static.
        /// </summary>
        public static void DeleteAllObjednavka()
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                dbConn.DropTable<Objednavka>();
                dbConn.CreateTable<Objednavka>();
                dbConn.Dispose();
                dbConn.Close();
            }
        }
        /// <summary>
        /// Returns every order whose ridici_id matches the driver, wrapped in an
        /// ObservableCollection for binding. The collection is filled once, so later changes in the
        /// database do not show up in it.
        /// </summary>
        public static ObservableCollection<Objednavka> getObjednavky(int ridic_id)
        {  
            using (var dbConn = new SQLiteConnection(App.DB_PATH))    
            {
                List<Objednavka> performers = dbConn.Query<Objednavka>("select * from objednavka where ridici_id=" + ridic_id).ToList();            
                ObservableCollection<Objednavka> collection = new ObservableCollection<Objednavka>(performers);                
                return collection;
            }
        }
        /// <summary>
        /// Same as getObjednavky, but keeps only the orders whose stav_objednavky_id is 4.
        /// </summary>
        public static ObservableCollection<Objednavka> getNedoruceneObjednavky(int ridic_id)
        {
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                List<Objednavka> performers = dbConn.Query<Objednavka>("select * from objednavka where ridici_id=" + ridic_id+" and stav_objednavky_id = 4").ToList();
                ObservableCollection<Objednavka> collection = new ObservableCollection<Objednavka>(performers);
                return collection;
            }
        }
        /// <summary>
        /// Same query as getObjednavky, returned as a plain List.
        /// </summary>
        public static List<Objednavka> getListObjednavky(int ridic_id)
         {
             using (var dbConn = new SQLiteConnection(App.DB_PATH))
             {
                List<Objednavka> performers = dbConn.Query<Objednavka>("select * from objednavka where ridici_id=" + ridic_id).ToList();
                return performers;
             }
         }
        /// <summary>
        /// Builds the full view of one order: the Objednavka row, the customer found through its
        /// user_id, and its items. The id must name a stored order, because obj.user_id is read
        /// right after the lookup. A missing customer leaves user null.
        /// </summary>
        public static ObjednavkaDataJson getDataJson(int id)
        {
#region zakaznik a jeho objednavka
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                Objednavka obj= dbConn.Query<Objednavka>("select * from objednavka where id =" + id).FirstOrDefault();
                Zakaznik zakaznik = dbConn.Query<Zakaznik>("select * from zakaznik where id =" + obj.user_id).FirstOrDefault();    
                ObjednavkaDataJson hlavni = new ObjednavkaDataJson(obj);
                hlavni.user=zakaznik;

                // The items come from getPolozky, which opens its own connections.
                hlavni.polozky_objednavky = getPolozky(id);
                return hlavni;
            }
#endregion

}
        /// <summary>
        /// Does what getDataJson does for every order of one driver, in the order the query returns
        /// them. A driver with no orders gets an empty collection.
        /// </summary>
        public static ObservableCollection<ObjednavkaDataJson> getObjednavkyData(int ridic_id)
        {
#region zakaznik a jeho objednavka
            using (var dbConn = new SQLiteConnection(App.DB_PATH))
            {
                List<Objednavka> objednavky = dbConn.Query<Objednavka>("select * from objednavka where ridici_id=" + ridic_id).ToList();
                ObservableCollection<ObjednavkaDataJson> result = new ObservableCollection<ObjednavkaDataJson>();
                foreach (var objednavka in objednavky)
                {
                    Objednavka obj = dbConn.Query<Objednavka>("select * from objednavka where id =" + objednavka.id).FirstOrDefault();
                    Zakaznik zakaznik = dbConn.Query<Zakaznik>("select * from zakaznik where id =" + objednavka.user_id).FirstOrDefault();
                    // Each result is built from the row returned by the first query.
                    ObjednavkaDataJson hlavni = new ObjednavkaDataJson(objednavka);
                    hlavni.user = zakaznik;
                    hlavni.polozky_objednavky = getPolozky(objednavka.id);
                    result.Add(hlavni);
                }
                return result;
            }
#endregion

}

    }
}
