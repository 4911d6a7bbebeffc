/*
 * Stands in for the modem lines and the serial driver that a pseudo-terminal lacks, so that Mono's
 * SerialPort can open a pty (the stand-in drive's socat pair) as if it were a serial port.
 * Loaded with LD_PRELOAD, it overrides ioctl: the real ioctl runs first, and only when it fails with
 * ENOTTY or EINVAL for TIOCMGET, TIOCMSET, TIOCMBIS, TIOCMBIC, TIOCGSERIAL or TIOCSSERIAL does the
 * call succeed instead, with errno as it was before the call (TIOCMGET reports DTR, RTS, CTS, DSR
 * and CD set; TIOCGSERIAL a zeroed serial_struct). Every other call passes through unchanged.
 * It also overrides tcsetattr: a pty keeps no parity setting, so the kernel drops PARENB/PARODD,
 * and glibc, seeing them gone, reports EINVAL (on kernel 6.18 whenever the speed stays the same, as
 * on every reopen). On a line without modem lines, such a failure counts as success when the
 * settings read back equal the request apart from those parity bits.
 * Build: gcc -shared -fPIC -o libptyshim.so ptyshim.c -ldl
 * Use:   LD_PRELOAD=/path/to/libptyshim.so mono Servo.exe
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <string.h>
#include <sys/ioctl.h>
#include <termios.h>
#include <linux/serial.h>

static int (*real_ioctl)(int, unsigned long, ...);

int ioctl(int fd, unsigned long request, ...)
{
    va_list args;
    va_start(args, request);
    void *arg = va_arg(args, void *);
    va_end(args);

    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int saved_errno = errno;
    int result = real_ioctl(fd, request, arg);
    if (result != -1 || (errno != ENOTTY && errno != EINVAL))
        return result;

    switch (request)
    {
    case TIOCMGET:
        *(int *)arg = TIOCM_DTR | TIOCM_RTS | TIOCM_CTS | TIOCM_DSR | TIOCM_CD;
        break;
    case TIOCGSERIAL:
        memset(arg, 0, sizeof(struct serial_struct));
        break;
    case TIOCMSET:
    case TIOCMBIS:
    case TIOCMBIC:
    case TIOCSSERIAL:
        break;
    default:
        return result;
    }
    errno = saved_errno;
    return 0;
}

int tcsetattr(int fd, int actions, const struct termios *settings)
{
    static int (*real_tcsetattr)(int, int, const struct termios *);
    const tcflag_t parity = PARENB | PARODD;
    struct termios now;
    int modem;

    if (!real_tcsetattr)
        real_tcsetattr = (int (*)(int, int, const struct termios *))dlsym(RTLD_NEXT, "tcsetattr");
    if (!real_ioctl)
        real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
    int saved_errno = errno;
    int result = real_tcsetattr(fd, actions, settings);
    if (result == -1 && errno == EINVAL
        && real_ioctl(fd, TIOCMGET, &modem) == -1 && errno == ENOTTY
        && tcgetattr(fd, &now) == 0 && (now.c_cflag | parity) == (settings->c_cflag | parity))
    {
        errno = saved_errno;
        return 0;
    }
    return result;
}
