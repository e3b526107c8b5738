/* Stand-in for the serial driver's modem-control lines.
 * LD_PRELOAD library wrapping ioctl(): a pseudo-terminal has no modem lines and refuses
 * TIOCMGET/TIOCMSET/TIOCMBIS/TIOCMBIC with ENOTTY, which makes Mono's SerialPort.Open()
 * throw. For those four requests only, an ENOTTY failure becomes success
 * (TIOCMGET reports no signals set). Everything else passes through unchanged.
 * Build: gcc -shared -fPIC -o stubs/bin/libioctlpty.so stubs/ioctl_pty.c -ldl */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

typedef int (*ioctl_fn)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    static ioctl_fn real_ioctl;
    va_list ap;
    void *arg;
    int rc;

    va_start(ap, request);
    arg = va_arg(ap, void *);
    va_end(ap);

    if (!real_ioctl)
        real_ioctl = (ioctl_fn)dlsym(RTLD_NEXT, "ioctl");

    rc = real_ioctl(fd, request, arg);
    if (rc == -1 && errno == ENOTTY &&
        (request == TIOCMGET || request == TIOCMSET ||
         request == TIOCMBIS || request == TIOCMBIC)) {
        if (request == TIOCMGET && arg)
            *(int *)arg = 0;
        errno = 0;
        return 0;
    }
    return rc;
}
