/*
 * Passes a driver's id straight to DatabaseContext.getObjednavkyData and returns that collection
 * unchanged, keeping no state between calls.
 */
using Diplomka.DataAccessLayer;
using Diplomka.Model;
using System.Collections.ObjectModel;

namespace Diplomka.ViewModel
{
    public class ObjednavkyViewModel
    {
        public ObjednavkyViewModel()
        {
            
        }
        public ObservableCollection<ObjednavkaDataJson> getObjednavky(int ridic_id)
        {
            return DatabaseContext.getObjednavkyData(ridic_id);
        }
    }
}
