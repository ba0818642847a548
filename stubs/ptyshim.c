/*
 * Stand-in part: an LD_PRELOAD library for running the adjustment program against the stand-in
 * radio on a pseudo-terminal. Mono's SerialPort sets and reads the modem lines (DTR, RTS) with
 * ioctls that a pty refuses with ENOTTY; for those four requests this answers success (TIOCMGET:
 * no lines set). Every other call, and every call that the real ioctl takes, goes through as is.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <stddef.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
    static int (*real_ioctl)(int, unsigned long, void *);
    va_list args;
    void *arg;
    int result;

    va_start(args, request);
    arg = va_arg(args, void *);
    va_end(args);

    if (real_ioctl == NULL)
    {
        real_ioctl = (int (*)(int, unsigned long, void *))dlsym(RTLD_NEXT, "ioctl");
    }

    result = real_ioctl(fd, request, arg);
    if ((result == -1) && (errno == ENOTTY)
        && ((request == TIOCMGET) || (request == TIOCMSET) || (request == TIOCMBIS) || (request == TIOCMBIC)))
    {
        if (request == TIOCMGET)
        {
            *(int *)arg = 0;
        }
        result = 0;
    }
    return result;
}
