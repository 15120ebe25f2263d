/*
 * Stand-in for the native VISA library (visa32.dll) that 024 visa32cs calls through P/Invoke. Mono loads it as
 * libvisa32.so from the folder of the assemblies. It is no VISA implementation: it opens TCP connections for
 * TCPIP resources and does the reads and writes over them, so the project's discovery and sessions can talk to
 * an instrument stand-in on this machine.
 *
 * Settings (environment):
 *   VISA_STANDIN_RESOURCES   resources viFindRsrc lists, separated by ',' (e.g. TCPIP0::127.0.0.1::5025::SOCKET)
 *   VISA_STANDIN_INSTR_PORT  TCP port that TCPIP[n]::host[::instN]::INSTR resources connect to (default 5025)
 * Resources: TCPIP[n]::host::port::SOCKET and TCPIP[n]::host[::instN][::INSTR]. Any other resource is not found.
 */
#include <errno.h>
#include <fcntl.h>
#include <netdb.h>
#include <poll.h>
#include <regex.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

#define VI_SUCCESS 0
#define VI_SUCCESS_TERM_CHAR 0x3FFF0005
#define VI_SUCCESS_MAX_CNT 0x3FFF0006
#define VI_WARN_NSUP_ATTR_STATE 0x3FFF0084
#define VI_ERROR_INV_OBJECT ((int)0xBFFF000E)
#define VI_ERROR_RSRC_NFOUND ((int)0xBFFF0011)
#define VI_ERROR_TMO ((int)0xBFFF0015)
#define VI_ERROR_IO ((int)0xBFFF003E)
#define VI_ERROR_NSUP_OPER ((int)0xBFFF0067)
#define VI_ATTR_TERMCHAR 0x3FFF0018
#define VI_ATTR_TMO_VALUE 0x3FFF001A
#define VI_ATTR_TERMCHAR_EN 0x3FFF0038

#define MAX_SESSIONS 64
#define MAX_FOUND 32
#define RM_HANDLE 1
#define FIND_HANDLE 100
#define FIRST_SESSION 1000

typedef struct {
    int used, fd;
    unsigned timeout, termchar, termchar_en;
    char pending[65536];
    size_t npending;
} session_t;

static session_t sessions[MAX_SESSIONS];
static char found[MAX_FOUND][256];
static int nfound, nextfound;

static session_t *get_session(uint32_t vi)
{
    if (vi < FIRST_SESSION || vi >= FIRST_SESSION + MAX_SESSIONS || !sessions[vi - FIRST_SESSION].used)
        return NULL;
    return &sessions[vi - FIRST_SESSION];
}

int viOpenDefaultRM(uintptr_t *rm)
{
    *rm = RM_HANDLE;
    return VI_SUCCESS;
}

/* Splits "TCPIP0::host::port::SOCKET" or "TCPIP0::host[::inst0][::INSTR]" into host and port. */
static int parse_resource(const char *name, char *host, size_t hostlen, char *port, size_t portlen)
{
    char copy[256], *parts[5];
    int n = 0;
    if (strncasecmp(name, "TCPIP", 5) != 0 || strlen(name) >= sizeof copy)
        return -1;
    strcpy(copy, name);
    for (char *p = copy; n < 5; n++) {
        parts[n] = p;
        char *sep = strstr(p, "::");
        if (!sep) { n++; break; }
        *sep = 0;
        p = sep + 2;
    }
    if (n < 2)
        return -1;
    snprintf(host, hostlen, "%s", parts[1]);
    if (n == 4 && strcasecmp(parts[3], "SOCKET") == 0) {
        snprintf(port, portlen, "%s", parts[2]);
        return 0;
    }
    if (strcasecmp(parts[n - 1], "SOCKET") == 0)
        return -1;
    const char *instr = getenv("VISA_STANDIN_INSTR_PORT");
    snprintf(port, portlen, "%s", instr && *instr ? instr : "5025");
    return 0;
}

static int connect_to(const char *host, const char *port, unsigned timeout)
{
    struct addrinfo hints = {0}, *res, *ai;
    int fd = -1;
    hints.ai_family = AF_UNSPEC;
    hints.ai_socktype = SOCK_STREAM;
    if (getaddrinfo(host, port, &hints, &res) != 0)
        return -1;
    for (ai = res; ai; ai = ai->ai_next) {
        fd = socket(ai->ai_family, ai->ai_socktype, ai->ai_protocol);
        if (fd < 0)
            continue;
        int flags = fcntl(fd, F_GETFL, 0);
        fcntl(fd, F_SETFL, flags | O_NONBLOCK);
        int rc = connect(fd, ai->ai_addr, ai->ai_addrlen);
        if (rc < 0 && errno == EINPROGRESS) {
            struct pollfd pfd = {fd, POLLOUT, 0};
            int err = 0;
            socklen_t len = sizeof err;
            rc = poll(&pfd, 1, timeout ? (int)timeout : 2000) == 1 &&
                 getsockopt(fd, SOL_SOCKET, SO_ERROR, &err, &len) == 0 && err == 0 ? 0 : -1;
        }
        if (rc == 0) {
            fcntl(fd, F_SETFL, flags);
            break;
        }
        close(fd);
        fd = -1;
    }
    freeaddrinfo(res);
    return fd;
}

int viOpen(uint32_t rm, const char *name, uint32_t mode, uint32_t timeout, uintptr_t *vi)
{
    char host[256], port[32];
    int i, fd;
    (void)mode;
    if (rm != RM_HANDLE)
        return VI_ERROR_INV_OBJECT;
    if (parse_resource(name, host, sizeof host, port, sizeof port) != 0)
        return VI_ERROR_RSRC_NFOUND;
    for (i = 0; i < MAX_SESSIONS && sessions[i].used; i++)
        ;
    if (i == MAX_SESSIONS)
        return VI_ERROR_IO;
    if ((fd = connect_to(host, port, timeout)) < 0)
        return VI_ERROR_RSRC_NFOUND;
    session_t s = {1, fd, 2000, '\n', 0, {0}, 0};
    sessions[i] = s;
    *vi = FIRST_SESSION + i;
    return VI_SUCCESS;
}

int viClose(uint32_t vi)
{
    session_t *s = get_session(vi);
    if (vi == RM_HANDLE || vi == FIND_HANDLE)
        return VI_SUCCESS;
    if (!s)
        return VI_ERROR_INV_OBJECT;
    close(s->fd);
    s->used = 0;
    return VI_SUCCESS;
}

int viWrite(uint32_t vi, const unsigned char *buf, uint32_t count, uint32_t *written)
{
    session_t *s = get_session(vi);
    uint32_t done = 0;
    if (!s)
        return VI_ERROR_INV_OBJECT;
    while (done < count) {
        ssize_t n = send(s->fd, buf + done, count - done, MSG_NOSIGNAL);
        if (n <= 0)
            return VI_ERROR_IO;
        done += (uint32_t)n;
    }
    *written = done;
    return VI_SUCCESS;
}

static long now_ms(void)
{
    struct timeval tv;
    gettimeofday(&tv, NULL);
    return tv.tv_sec * 1000L + tv.tv_usec / 1000;
}

/* Reads until the termination character (when enabled), a full buffer, or the timeout. */
int viRead(uint32_t vi, unsigned char *buf, uint32_t count, uint32_t *got)
{
    session_t *s = get_session(vi);
    long deadline;
    if (!s)
        return VI_ERROR_INV_OBJECT;
    *got = 0;
    deadline = now_ms() + s->timeout;
    for (;;) {
        size_t i, take;
        for (i = 0; i < s->npending && *got + i < count; i++)
            if (s->termchar_en && (unsigned char)s->pending[i] == s->termchar) {
                i++;
                memcpy(buf + *got, s->pending, i);
                *got += (uint32_t)i;
                memmove(s->pending, s->pending + i, s->npending - i);
                s->npending -= i;
                return VI_SUCCESS_TERM_CHAR;
            }
        take = s->npending < count - *got ? s->npending : count - *got;
        memcpy(buf + *got, s->pending, take);
        *got += (uint32_t)take;
        memmove(s->pending, s->pending + take, s->npending - take);
        s->npending -= take;
        if (*got == count)
            return VI_SUCCESS_MAX_CNT;
        long left = deadline - now_ms();
        struct pollfd pfd = {s->fd, POLLIN, 0};
        if (left <= 0 || poll(&pfd, 1, (int)left) != 1)
            return VI_ERROR_TMO;
        ssize_t n = recv(s->fd, s->pending, sizeof s->pending, 0);
        if (n <= 0)
            return VI_ERROR_IO;
        s->npending = (size_t)n;
    }
}

int viReadAsync(uint32_t vi, unsigned char *buf, uint32_t count, uint32_t *job)
{
    (void)vi; (void)buf; (void)count; (void)job;
    return VI_ERROR_NSUP_OPER;
}

int viClear(uint32_t vi)
{
    session_t *s = get_session(vi);
    char drop[4096];
    if (!s)
        return VI_ERROR_INV_OBJECT;
    s->npending = 0;
    while (recv(s->fd, drop, sizeof drop, MSG_DONTWAIT) > 0)
        ;
    return VI_SUCCESS;
}

/* As VISA does for socket sessions: asks the instrument with *STB?. */
int viReadSTB(uint32_t vi, uint16_t *status)
{
    unsigned char reply[64];
    uint32_t n = 0;
    int ret = viWrite(vi, (const unsigned char *)"*STB?\n", 6, &n);
    session_t *s = get_session(vi);
    if (ret != VI_SUCCESS)
        return ret;
    unsigned en = s->termchar_en;
    s->termchar_en = 1;
    ret = viRead(vi, reply, sizeof reply - 1, &n);
    s->termchar_en = en;
    if (ret != VI_SUCCESS_TERM_CHAR)
        return ret == VI_SUCCESS_MAX_CNT ? VI_ERROR_IO : ret;
    reply[n] = 0;
    *status = (uint16_t)atoi((char *)reply);
    return VI_SUCCESS;
}

int viSetAttribute(uint32_t vi, uint32_t attr, uint32_t value)
{
    session_t *s = get_session(vi);
    if (!s)
        return VI_ERROR_INV_OBJECT;
    switch (attr) {
    case VI_ATTR_TMO_VALUE: s->timeout = value; return VI_SUCCESS;
    case VI_ATTR_TERMCHAR: s->termchar = value & 0xFF; return VI_SUCCESS;
    case VI_ATTR_TERMCHAR_EN: s->termchar_en = value; return VI_SUCCESS;
    default: return VI_WARN_NSUP_ATTR_STATE;
    }
}

int viGetAttribute(uint32_t vi, uint32_t attr, uintptr_t *value)
{
    session_t *s = get_session(vi);
    if (!s)
        return VI_ERROR_INV_OBJECT;
    switch (attr) {
    case VI_ATTR_TMO_VALUE: *value = s->timeout; return VI_SUCCESS;
    case VI_ATTR_TERMCHAR: *value = s->termchar; return VI_SUCCESS;
    case VI_ATTR_TERMCHAR_EN: *value = s->termchar_en; return VI_SUCCESS;
    default: return VI_ERROR_NSUP_OPER;
    }
}

/* VISA expressions: '?' is any character, '*' repeats the one before, '|' separates alternatives. */
static int matches(const char *expr, const char *name)
{
    char pattern[1024];
    size_t n = 0;
    regex_t re;
    int ok;
    pattern[n++] = '^';
    pattern[n++] = '(';
    for (const char *p = expr; *p && n < sizeof pattern - 4; p++) {
        if (*p == '?')
            pattern[n++] = '.';
        else if (*p == '.' || *p == '\\' || *p == '^' || *p == '$' || *p == '{' || *p == '}') {
            pattern[n++] = '\\';
            pattern[n++] = *p;
        } else
            pattern[n++] = *p;
    }
    pattern[n++] = ')';
    pattern[n++] = '$';
    pattern[n] = 0;
    if (regcomp(&re, pattern, REG_EXTENDED | REG_ICASE | REG_NOSUB) != 0)
        return 0;
    ok = regexec(&re, name, 0, NULL, 0) == 0;
    regfree(&re);
    return ok;
}

int viFindRsrc(uint32_t rm, const char *expr, uint32_t *list, uint32_t *count, char *desc)
{
    const char *setting = getenv("VISA_STANDIN_RESOURCES");
    char copy[4096];
    (void)rm;
    nfound = nextfound = 0;
    *count = 0;
    if (setting) {
        snprintf(copy, sizeof copy, "%s", setting);
        for (char *tok = strtok(copy, ","); tok && nfound < MAX_FOUND; tok = strtok(NULL, ","))
            if (*tok && matches(expr, tok))
                snprintf(found[nfound++], sizeof found[0], "%s", tok);
    }
    if (nfound == 0)
        return VI_ERROR_RSRC_NFOUND;
    *list = FIND_HANDLE;
    *count = (uint32_t)nfound;
    strcpy(desc, found[nextfound++]);
    return VI_SUCCESS;
}

int viFindNext(uint32_t list, char *desc)
{
    if (list != FIND_HANDLE || nextfound >= nfound)
        return VI_ERROR_RSRC_NFOUND;
    strcpy(desc, found[nextfound++]);
    return VI_SUCCESS;
}

int viEnableEvent(uint32_t vi, uint32_t type, uint16_t mechanism, uint32_t context)
{
    (void)type; (void)mechanism; (void)context;
    return get_session(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}

int viDisableEvent(uint32_t vi, uint32_t type, uint16_t mechanism)
{
    (void)type; (void)mechanism;
    return get_session(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}

int viDiscardEvents(uint32_t vi, uint32_t type, uint16_t mechanism)
{
    (void)type; (void)mechanism;
    return get_session(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}

int viInstallHandler(uint32_t vi, uint32_t type, void *handler, uintptr_t user)
{
    (void)type; (void)handler; (void)user;
    return get_session(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}

int viUninstallHandler(uint32_t vi, uint32_t type, void *handler, uintptr_t user)
{
    (void)type; (void)handler; (void)user;
    return get_session(vi) ? VI_SUCCESS : VI_ERROR_INV_OBJECT;
}
