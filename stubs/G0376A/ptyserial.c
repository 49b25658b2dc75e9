/*
 * Part of the G0376A decoder stand-in: a preload library (libptyserial.so) for the program that
 * opens the stand-in's pseudo-terminal as a serial port. Mono's serial port sets the modem lines
 * (DTR, RTS) when it opens a port; a pseudo-terminal has none and Linux answers ENOTTY, so the
 * port would not open. Where the real call fails so, this library reports the lines as set and
 * all off, and changes nothing else. Use: LD_PRELOAD=<folder>/libptyserial.so mono ...
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list ap;
    void *arg;
    int ret;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    ret = real_ioctl(fd, request, arg);
    if (ret == -1 && errno == ENOTTY
        && (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET)
            *(int *)arg = 0;
        return 0;
    }
    return ret;
}
