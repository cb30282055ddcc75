/*
 * Declares entry points into the native tedia_daq01.dll through platform invoke and holds no
 * managed logic of its own. Every declared function returns a uint status, and VoltageAcquisition
 * treats any nonzero status as an error and turns it into text through Td_Get_ErrorMessage.
 * Functions that act on an opened card take the handle that Td_Init_Driver writes back, while
 * those that count or name devices and types take none. No CharSet or CallingConvention is set, so
 * StringBuilder arguments marshal as ANSI text buffers and calls use the platform default
 * convention.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace tediadaq01_dotnet
{
    /// <summary>
    /// Contains only static extern declarations, so callers use them through the type name without
    /// creating an instance.
    /// </summary>
    public class TediaDaq01
    {
        /// <summary>
        /// VoltageAcquisition calls this from killConnection and also after a failed configuration
        /// step in init, where it ignores the returned status.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Close_Driver(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Ability_Generate_IRQ(uint handle, uint global_ability, uint irqcfgreg);
        /// <summary>
        /// VoltageAcquisition calls this twice before setting the timing, for slot index 0 with
        /// channel 0 and for slot index 1 with channel 1, both with range 0 and a total of 2.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Acquisition(uint handle, uint parametr0, uint parametr1, uint index_of_channel, uint number_of_channels);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_DIO(uint handle, uint parametr0, uint parametr1, uint index_of_dio);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Generating(uint handle, uint parametr0, uint parametr1, uint index_of_channel, uint number_of_channels);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Generating_Mode(uint handle, uint p_mode, uint d_mode, uint wait_for_acquisition);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_IRQTimer(uint handle, ref double frequency, ref double period);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_ScanCounter(uint handle, uint parametr0, uint index_of_scan_counter);
        /// <summary>
        /// Frequency and period pass by reference, so the native code may write into the caller's
        /// variables; VoltageAcquisition passes 10000 and 0 and reads neither afterwards.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Timing_Acquisition(uint handle, ref double frequnecy, ref double period);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Config_Timing_Generating(uint handle, ref double frequency, ref double period);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Driver_Version(ref uint version_hi, ref uint version_low, uint select);
        /// <summary>
        /// A uint array is blittable, so it is pinned and passed as a pointer, and native writes
        /// land directly in it; VoltageAcquisition passes a 10000-element array (5000 rows times 2)
        /// with size 10000 and keeps calling while recorded_row stays zero.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Buffer_Data(uint handle, uint[] buffer, uint size_buffer, ref uint recorded_row);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Buffer_Status(uint Handle, ref uint count_new_row);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Counter(uint Handle, uint index_of_counter, uint[] buffer, uint number_of_counters, uint source);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Counter_Status(uint handle, uint index_of_counter, uint parameter, ref uint value);
        /// <summary>
        /// A StringBuilder is marshalled as a writable buffer sized by its capacity, so it must be
        /// allocated large enough before the call.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_DeviceName(StringBuilder name, uint index_of_device);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_DeviceType(StringBuilder name, uint index_of_type);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_DI(uint handle, uint index_of_input, uint[] buffer, uint number_of_inputs);
        /// <summary>
        /// VoltageAcquisition passes the nonzero status it received as the first argument, with two
        /// StringBuilders of capacity 500 for the texts.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_ErrorMessage(uint Handle, StringBuilder name_of_function, StringBuilder name_of_error);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Generating_Status(uint handle, uint name_of_parameter, ref uint result);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Info_DeviceName(StringBuilder name, uint parameter, ref double numerical_result, StringBuilder alphanumeric_result, ref uint type_of_result);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Info_DeviceType(StringBuilder name_of_type, uint parameter, ref double numerical_result, StringBuilder alphanumeric_result, ref uint type_of_result);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Number_Of_Devices(ref uint number_of_devices);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Number_Of_Types(ref uint number_of_types);
        /// <summary>
        /// Results can come back through the ref double, the StringBuilder and the ref result type
        /// together.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_Parameters(uint handle, uint parameter, ref double numerical_result, StringBuilder alphanumeric_result, ref uint result_type);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_SingleAcquisition(uint handle, uint[] buffer, uint size_of_buffer);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Get_State_Buffer_Data_Input(uint handle, ref uint state);
        /// <summary>
        /// The handle is written back through the ref argument; VoltageAcquisition supplies its
        /// alias in a StringBuilder created with capacity 30 and keeps the handle in a static field
        /// for every later call.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Init_Driver(ref uint handle, StringBuilder name);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Load_Counter(uint Handle, uint source);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Load_Counter_Status(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Read_DevEE(uint handle, uint index_of_page, ref uint buffer);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Save_Counter(uint Handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Save_Counter_Parameters(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Save_StartStop_Counter(uint handle);
        /// <summary>
        /// The array goes as a pointer to its first element, and the element count is given
        /// separately.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_AO(uint handle, uint index_of_output, uint[] buffer, uint number_of_outputs);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_Buffer_Data(uint handle, uint[] buffer, uint size_buffer, ref uint number_of_set);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_Counter(uint Handle, uint index_of_counter, uint[] buffer, uint number_of_counters);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_Counter_Parameters(uint handle, uint index_of_counter, uint parameter, uint value);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_DO(uint handle, uint index_of_output, uint[] buffer, uint number_of_outputs);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Set_Parameters(uint handle, uint parameter, double numerical_input, StringBuilder alphanumeric_input, uint type_of_input, uint permanency);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Size_DevEE(uint handle, ref uint size);
        /// <summary>
        /// VoltageAcquisition calls this with p_mode 2, and only once its init has succeeded.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Start_Acquisition(uint handle, uint p_mode);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Start_Counter(uint Handle, uint index_of_counter);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Start_Generating(uint handle);
        /// <summary>
        /// VoltageAcquisition.stop calls this only after init has succeeded and returns false on a
        /// nonzero status.
        /// </summary>
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Stop_Acquisition(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Stop_Counter(uint handle, uint index_of_counter);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Stop_Generating(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Visual_Administrate();
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Visual_Parameters(uint handle);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Wait_For_IRQ(uint handle, uint timeout, ref uint status, ref uint result_IRQ);
        [DllImport("tedia_daq01.dll")]
        public static extern uint Td_Write_DevEE(uint handle, uint index_of_page, uint[] buffer);
    }
}
