/* Stand-in for tedia_daq01.dll, the Windows driver of the Tedia UDAQ-1408E card (a device).
 * Only the functions that VoltageAcquisition calls. The card "UDAQ-1408E_0" samples two
 * simulated channels in real time at the configured frequency: channel 0 a 230 V / 50 Hz mains
 * voltage divided by 53.3, channel 1 the 5 A load current divided by 1.04 (volts at the card's
 * +-10 V inputs), as 16-bit offset-binary codes interleaved channel 0, channel 1. */
#include <math.h>
#include <stdio.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#define ERR_DEVICE 0x0101
#define ERR_HANDLE 0x0102
#define ERR_STATE 0x0103

static const char *DEVICE = "UDAQ-1408E_0";
static const double VOLTAGE_PEAK = 230.0 * M_SQRT2 / 53.3, CURRENT_PEAK = 5.0 * M_SQRT2 / 1.04;
static int opened, started;
static unsigned channels = 2;
static double frequency = 10000, start_time;
static unsigned long long delivered;

static double now(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return t.tv_sec + t.tv_nsec / 1e9;
}

static unsigned code(double volts)
{
    double c = floor(volts / 20.0 * 65536.0 + 32768.0 + 0.5);
    return c < 0 ? 0 : c > 65535 ? 65535 : (unsigned)c;
}

unsigned Td_Init_Driver(unsigned *handle, const char *name)
{
    if (strcmp(name, DEVICE) != 0) return ERR_DEVICE;
    opened = 1;
    *handle = 1;
    return 0;
}

unsigned Td_Config_Acquisition(unsigned handle, unsigned channel, unsigned range, unsigned index, unsigned count)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    channels = count;
    return 0;
}

unsigned Td_Config_Timing_Acquisition(unsigned handle, double *freq, double *period)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    frequency = *freq;
    *period = 1.0 / frequency;
    return 0;
}

unsigned Td_Start_Acquisition(unsigned handle, unsigned mode)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    started = 1;
    delivered = 0;
    start_time = now();
    return 0;
}

unsigned Td_Get_Buffer_Data(unsigned handle, unsigned *buffer, unsigned size, unsigned *recorded)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    if (!started) return ERR_STATE;
    unsigned long long due = (unsigned long long)((now() - start_time) * frequency) - delivered;
    if (due == 0) usleep(1000);
    unsigned rows = due > size / channels ? size / channels : (unsigned)due;
    for (unsigned r = 0; r < rows; r++) {
        double phase = 2 * M_PI * 50.0 * (delivered + r) / frequency;
        for (unsigned c = 0; c < channels; c++)
            buffer[r * channels + c] = code((c == 0 ? VOLTAGE_PEAK : CURRENT_PEAK) * sin(phase));
    }
    delivered += rows;
    *recorded = rows * channels;
    return 0;
}

unsigned Td_Stop_Acquisition(unsigned handle)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    started = 0;
    return 0;
}

unsigned Td_Close_Driver(unsigned handle)
{
    if (!opened || handle != 1) return ERR_HANDLE;
    opened = started = 0;
    return 0;
}

unsigned Td_Get_ErrorMessage(unsigned error, char *name_of_function, char *name_of_error)
{
    strcpy(name_of_function, "tedia_daq01");
    snprintf(name_of_error, 500, "%s (0x%04X)",
             error == ERR_DEVICE ? "Zařízení s tímto aliasem nebylo nalezeno."
             : error == ERR_HANDLE ? "Neplatný handle zařízení."
             : error == ERR_STATE ? "Sběr dat není spuštěn." : "Neznámá chyba.", error);
    return 0;
}
