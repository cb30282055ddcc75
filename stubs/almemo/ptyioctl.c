/* LD_PRELOAD helper for the ALMEMO logger stand-in: a pseudo-terminal has no modem lines, so
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC answer ENOTTY and Mono's SerialPort.Open fails. Where the
 * kernel answers ENOTTY, the bits are kept here per descriptor instead. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

static int bits[4096];

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real)(int, unsigned long, ...);
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);
    if (!real) real = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int result = real(fd, request, arg);
    if (result == -1 && errno == ENOTTY && fd >= 0 && fd < 4096 &&
        (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        int *value = arg;
        if (request == TIOCMGET) *value = bits[fd];
        else if (request == TIOCMSET) bits[fd] = *value;
        else if (request == TIOCMBIS) bits[fd] |= *value;
        else bits[fd] &= ~*value;
        return 0;
    }
    return result;
}
