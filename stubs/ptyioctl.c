/*
 * Stand-in for serial hardware on a pseudo-terminal, loaded with LD_PRELOAD. Mono's SerialPort
 * sets and reads the modem-control lines (DTR, RTS) with ioctls that a pseudo-terminal refuses
 * with ENOTTY, so opening one fails. This ioctl calls the real one and, only when TIOCMGET,
 * TIOCMSET, TIOCMBIS or TIOCMBIC fails with ENOTTY, returns success, TIOCMGET reporting no line
 * set. Every other call is passed on unchanged.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <stdarg.h>
#include <sys/ioctl.h>

int ioctl(int fd, unsigned long request, ...)
{
	static int (*real_ioctl)(int, unsigned long, ...);
	va_list args;
	void *arg;
	int result;

	va_start(args, request);
	arg = va_arg(args, void *);
	va_end(args);
	if (!real_ioctl)
		real_ioctl = (int (*)(int, unsigned long, ...))dlsym(RTLD_NEXT, "ioctl");
	result = real_ioctl(fd, request, arg);
	if (result == -1 && errno == ENOTTY &&
	    (request == TIOCMGET || request == TIOCMSET || request == TIOCMBIS || request == TIOCMBIC)) {
		if (request == TIOCMGET && arg)
			*(int *)arg = 0;
		return 0;
	}
	return result;
}
