/* Stand-in for FTDI's native FTD2XX.dll (D2XX driver, not served): the FT_* calls that BrilaDex declares.
 * Devices are the boards stubs/BoardStandIn registers in FTD2XX_STANDIN_DIR (default /tmp/ftd2xx-standin):
 * one file per board, named by its serial number, holding the TCP port on 127.0.0.1 that carries its byte stream. */
#include <arpa/inet.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <netinet/in.h>
#include <netinet/tcp.h>
#include <poll.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/ioctl.h>
#include <sys/socket.h>
#include <time.h>
#include <unistd.h>

typedef unsigned int DWORD;
typedef struct { int fd; DWORD rto, wto; } dev_t_;

enum { FT_OK = 0, FT_INVALID_HANDLE = 1, FT_DEVICE_NOT_FOUND = 2, FT_DEVICE_NOT_OPENED = 3, FT_IO_ERROR = 4 };
#define FT_LIST_NUMBER_ONLY 0x80000000u
#define FT_LIST_BY_INDEX 0x40000000u

static const char *dir(void) { const char *d = getenv("FTD2XX_STANDIN_DIR"); return d ? d : "/tmp/ftd2xx-standin"; }

/* serial number of the index-th registered board; returns number of boards when index < 0 */
static int board(int index, char *serial, size_t n) {
    DIR *d = opendir(dir()); struct dirent *e; int i = 0;
    if (!d) return 0;
    while ((e = readdir(d))) {
        if (e->d_name[0] == '.') continue;
        if (i++ == index) { snprintf(serial, n, "%s", e->d_name); closedir(d); return 1; }
    }
    closedir(d);
    return index < 0 ? i : 0;
}

DWORD FT_ListDevices(void *a1, void *a2, DWORD flags) {
    if (flags & FT_LIST_NUMBER_ONLY) { *(DWORD *)a1 = (DWORD)board(-1, NULL, 0); return FT_OK; }
    if (flags & FT_LIST_BY_INDEX) return board((int)(size_t)a1, (char *)a2, 64) ? FT_OK : FT_DEVICE_NOT_FOUND;
    return FT_DEVICE_NOT_FOUND;
}

DWORD FT_OpenEx(void *arg, DWORD flags, void **handle) {
    char path[512], buf[32]; FILE *f; int port; struct sockaddr_in a; dev_t_ *h;
    (void)flags; /* opened by serial number */
    snprintf(path, sizeof path, "%s/%s", dir(), (const char *)arg);
    if (!(f = fopen(path, "r"))) return FT_DEVICE_NOT_FOUND;
    port = fgets(buf, sizeof buf, f) ? atoi(buf) : 0;
    fclose(f);
    memset(&a, 0, sizeof a);
    a.sin_family = AF_INET; a.sin_port = htons((unsigned short)port); a.sin_addr.s_addr = htonl(INADDR_LOOPBACK);
    h = calloc(1, sizeof *h);
    h->fd = socket(AF_INET, SOCK_STREAM, 0); h->rto = h->wto = 0;
    setsockopt(h->fd, IPPROTO_TCP, TCP_NODELAY, &(int){1}, sizeof(int)); /* bytes go at once, as over USB: no 40-200 ms Nagle waits */
    if (connect(h->fd, (struct sockaddr *)&a, sizeof a) != 0) { close(h->fd); free(h); return FT_DEVICE_NOT_OPENED; }
    *handle = h;
    return FT_OK;
}

DWORD FT_Open(int index, void **handle) {
    char serial[64];
    return board(index, serial, sizeof serial) ? FT_OpenEx(serial, 1, handle) : FT_DEVICE_NOT_FOUND;
}

DWORD FT_Close(void *h) {
    if (!h) return FT_INVALID_HANDLE;
    close(((dev_t_ *)h)->fd); free(h);
    return FT_OK;
}

DWORD FT_SetTimeouts(void *h, DWORD rto, DWORD wto) {
    if (!h) return FT_INVALID_HANDLE;
    ((dev_t_ *)h)->rto = rto; ((dev_t_ *)h)->wto = wto;
    return FT_OK;
}

static long long now_ms(void) { struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t); return t.tv_sec * 1000LL + t.tv_nsec / 1000000; }

/* reads until count bytes came or the read timeout passed (0 = wait forever), as D2XX does */
DWORD FT_Read(void *h, void *buf, DWORD count, DWORD *got) {
    dev_t_ *d = h; struct pollfd p; int r; long long end, left;
    if (!d) return FT_INVALID_HANDLE;
    *got = 0;
    end = now_ms() + d->rto;
    while (*got < count) {
        p.fd = d->fd; p.events = POLLIN;
        left = end - now_ms();
        if ((r = poll(&p, 1, !d->rto ? -1 : left > 0 ? (int)left : 0)) == 0) break;
        if (r > 0) r = (int)recv(d->fd, (char *)buf + *got, count - *got, 0);
        if (r < 0 && errno == EINTR) continue;  /* a signal (Mono's GC stops threads with one) is no read error */
        if (r <= 0) return FT_IO_ERROR;
        *got += (DWORD)r;
    }
    return FT_OK;
}

DWORD FT_Write(void *h, void *buf, DWORD count, DWORD *put) {
    dev_t_ *d = h; ssize_t r;
    if (!d) return FT_INVALID_HANDLE;
    do r = send(d->fd, buf, count, MSG_NOSIGNAL); while (r < 0 && errno == EINTR);
    if (r < 0) return FT_IO_ERROR;
    *put = (DWORD)r;
    return FT_OK;
}

DWORD FT_GetQueueStatus(void *h, DWORD *rx) {
    int n = 0;
    if (!h) return FT_INVALID_HANDLE;
    if (ioctl(((dev_t_ *)h)->fd, FIONREAD, &n) != 0) return FT_IO_ERROR;
    *rx = (DWORD)n;
    return FT_OK;
}

/* mask bit 1: receive buffer (dropped here); bit 2: transmit buffer (always empty: writes go out at once) */
DWORD FT_Purge(void *h, DWORD mask) {
    char b[256];
    if (!h) return FT_INVALID_HANDLE;
    if (mask & 1) while (recv(((dev_t_ *)h)->fd, b, sizeof b, MSG_DONTWAIT) > 0) ;
    return FT_OK;
}

/* line settings have no meaning on the loopback link */
DWORD FT_SetBaudRate(void *h, DWORD baud) { (void)baud; return h ? FT_OK : FT_INVALID_HANDLE; }
DWORD FT_SetLatencyTimer(void *h, unsigned char ms) { (void)ms; return h ? FT_OK : FT_INVALID_HANDLE; }
DWORD FT_SetUSBParameters(void *h, DWORD in, DWORD out) { (void)in; (void)out; return h ? FT_OK : FT_INVALID_HANDLE; }
