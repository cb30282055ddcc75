/* Stand-in for the ALMEMO 2390-3 temperature logger (a device) on a serial port: opens a
 * pseudo-terminal, links it at the path given (type that path into the COM port field) and
 * answers each S1 line with one measurement line, channel 00 the sample's temperature and
 * channel 01 the furnace's, 7 characters each at offsets 14 and 29. The furnace heats from
 * 20 C towards 1000 C, the sample follows it more slowly.
 * Usage: almemo PATH */
#define _GNU_SOURCE
#include <fcntl.h>
#include <math.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <time.h>
#include <unistd.h>

int main(int argc, char **argv)
{
    if (argc != 2) { fprintf(stderr, "usage: %s PATH\n", argv[0]); return 2; }
    int master = posix_openpt(O_RDWR | O_NOCTTY);
    if (master < 0 || grantpt(master) || unlockpt(master)) { perror("pty"); return 1; }
    /* Keeping the slave open here lets the program open and close it without the master
     * reading end-of-file. */
    int slave = open(ptsname(master), O_RDWR | O_NOCTTY);
    struct termios raw;
    tcgetattr(slave, &raw);
    cfmakeraw(&raw);
    tcsetattr(slave, TCSANOW, &raw);
    unlink(argv[1]);
    if (symlink(ptsname(master), argv[1])) { perror("symlink"); return 1; }
    time_t start = time(NULL);
    char line[64];
    size_t length = 0;
    char c;
    while (read(master, &c, 1) == 1) {
        if (c != '\n' && c != '\r') {
            if (length < sizeof line - 1) line[length++] = c;
            continue;
        }
        line[length] = 0;
        length = 0;
        if (strcmp(line, "S1") != 0) continue;
        double t = difftime(time(NULL), start);
        double furnace = 20 + 980 * (1 - exp(-t / 120)), sample = 20 + 980 * (1 - exp(-t / 180));
        struct tm *now = localtime(&(time_t){time(NULL)});
        char reply[64];
        int n = snprintf(reply, sizeof reply, "%02d:%02d:%02d  00: %+07.1f  C 01: %+07.1f  C\r\n",
                         now->tm_hour, now->tm_min, now->tm_sec, sample, furnace);
        if (write(master, reply, n) != n) break;
    }
    return 0;
}
