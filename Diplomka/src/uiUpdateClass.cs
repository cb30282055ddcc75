/*
 * Forwards readings and a stop request to the form passed in at construction. Each method hands
 * the matching delegate stored on that form, with its values, to the form's Invoke.
 */
namespace Diplomka
{
    public class uiUpdateClass
    {
        /// <summary>
        /// Set only by the constructor; every method below calls Invoke on it.
        /// </summary>
        private pecMain pecMain1;

        public uiUpdateClass(pecMain myForm)
        {
            pecMain1 = myForm;
        }

        public void setPowerSumChartData(double value)
        {
            pecMain1.Invoke(pecMain1.setPowerSumChartDataDelegate, new object[] { value });
        }

        public void setPowerChartData(double value)
        {
            pecMain1.Invoke(pecMain1.setPowerChartDataDelegate, new object[] { value });
        }

        public void setTempChartData(double value, double value2)
        {
            pecMain1.Invoke(pecMain1.setTempChartDataDelegate, new object[] { value, value2 });
        }

        public void setMeasuredValues(double power, double powerSum, double voltage, double current)
        {
            // Values are packed in the order power, powerSum, voltage, current, which must match
            // the parameter order of the form's delegate.
            pecMain1.Invoke(pecMain1.setMeasuredValuesDelegate, new object[] { power, powerSum, voltage, current });
        }

        public void stopClick()
        {
            // No argument array is passed, so the delegate runs without parameters.
            pecMain1.Invoke(pecMain1.stopClickDelegate);
        }
    }
}
