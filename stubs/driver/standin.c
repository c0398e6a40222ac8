/*
 * Stand-in for the printer vendor's driver-access DLL (LFPDriverAccess.dll)
 * together with its printers, and for winspool.drv's EnumPrintersW.
 * This is NOT the real driver: printers and their jobs are read from the
 * UTF-8 text file named by the environment variable LFPHDD_PRINTERS (see
 * printers.txt next to this file for the format). Each printer handle keeps
 * its own in-memory copy of its printer; job operations change that copy,
 * never the file.
 *
 * Built once and copied under the second name (Mono maps DllImport("X.dll") to libX.so):
 *   gcc -shared -fPIC -O2 -o libLFPDriverAccess.so standin.c -lpthread
 *   cp libLFPDriverAccess.so libwinspool.drv.so
 * Strings crossing the boundary are UTF-16; BOOL results are int32 1/0;
 * job commands return 0 (done), -1 (printer unreachable), -2 (job refused);
 * an enumeration that the cancel callback stops returns -3 (processing aborted).
 */
#define _POSIX_C_SOURCE 200809L
#include <stddef.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <ctype.h>
#include <time.h>
#include <pthread.h>
#include <spawn.h>
#include <sys/wait.h>

#define API __attribute__((visibility("default")))
#define MAXP 64   /* printers in the file */
#define MAXJ 256  /* jobs per list */
#define MAXI 64   /* items per job */
#define MAXMN 32  /* medianame entries per printer */
enum { CMDRC_NONE = 0, CMDRC_ERROR = -1, CMDRC_JOBBLOCK = -2, HDD_EXEC_ABORT = -3 };
enum { QUEUE, HDD, HISTORY };
enum { T_ID = 0x05, T_USER = 0x0C, T_COPIES = 0x0F, T_STATUS = 0x11, T_TIME = 0x16 };

typedef struct {
    uint16_t *serial;  int32_t serialSize;
    uint16_t *fwVer;   int32_t fwVerSize;
    int32_t statusCode;
    int32_t errCode;
    uint8_t warnningCode[50]; int32_t warnninCodeSize; int32_t warnningCount;
    uint8_t deviceInfo2;
    uint8_t cartridgeCode[20]; int32_t cartridgeCodeSize; int32_t cartridgeCount;
} PRINT_STATUS;
_Static_assert(sizeof(PRINT_STATUS) == 128, "PRINT_STATUS size");
_Static_assert(offsetof(PRINT_STATUS, serialSize) == 8 && offsetof(PRINT_STATUS, fwVer) == 16
    && offsetof(PRINT_STATUS, fwVerSize) == 24 && offsetof(PRINT_STATUS, statusCode) == 28
    && offsetof(PRINT_STATUS, errCode) == 32 && offsetof(PRINT_STATUS, warnningCode) == 36
    && offsetof(PRINT_STATUS, warnninCodeSize) == 88 && offsetof(PRINT_STATUS, warnningCount) == 92
    && offsetof(PRINT_STATUS, deviceInfo2) == 96 && offsetof(PRINT_STATUS, cartridgeCode) == 97
    && offsetof(PRINT_STATUS, cartridgeCodeSize) == 120
    && offsetof(PRINT_STATUS, cartridgeCount) == 124, "PRINT_STATUS offsets");

typedef struct {
    uint8_t mediaID[4];
    int32_t mediaWidth[2];
    int32_t mediaLengthUnit;
    int32_t mediaRemaining[2];
} MEDIA_INFO;
_Static_assert(sizeof(MEDIA_INFO) == 24, "MEDIA_INFO size");

typedef int32_t (*EnumCb)(uint8_t *data, int32_t size);
typedef int32_t (*CancelCb)(void);

/* One item of a job record; a raw item is written verbatim (no tag/len). */
typedef struct { uint8_t tag, len, raw; uint8_t v[255]; } Item;
typedef struct { int n; Item it[MAXI]; } Job;

typedef struct {
    char name[256], driver[256], serial[256], firmware[256], stm[1024];
    int status, error, offline, hasIp, hasClock, hasMedia;
    uint8_t ip[4], devinfo, warn[50], cart[20];
    int nwarn, ncart, clock[6];
    MEDIA_INFO media;
    char mnKey[MAXMN][256], mnName[MAXMN][256];
    int nmn;
    Job *jobs[3][MAXJ];
    int njobs[3];
    pthread_mutex_t mu;
} Printer;

/* ---------- text helpers ---------- */

/* UTF-8 -> UTF-16 (BMP; others become U+FFFD) into buf of cap units incl. NUL, truncating.
   Returns the units written (without NUL); with buf NULL, the units needed. */
static size_t to16(const char *s, uint16_t *buf, size_t cap)
{
    const unsigned char *p = (const unsigned char *)s;
    size_t n = 0;
    for (; *p; n++) {
        uint32_t c = *p++;
        int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
        if (more) c &= 0x3F >> more;
        while (more-- && (*p & 0xC0) == 0x80) c = (c << 6) | (*p++ & 0x3F);
        if (buf && n + 1 >= cap) break;
        if (buf) buf[n] = c > 0xFFFF ? 0xFFFD : c;
    }
    if (buf && cap) buf[n] = 0;
    return n;
}

/* UTF-16 (NUL-terminated, BMP) -> UTF-8 into out of cap bytes incl. NUL, truncating. */
static void to8(const uint16_t *s, char *out, size_t cap)
{
    size_t n = 0;
    for (; s && *s; s++) {
        unsigned c = *s, k = c < 0x80 ? 1 : c < 0x800 ? 2 : 3;
        if (n + k >= cap) break;
        if (k == 1) out[n] = c;
        else if (k == 2) { out[n] = 0xC0 | c >> 6; out[n + 1] = 0x80 | (c & 0x3F); }
        else { out[n] = 0xE0 | c >> 12; out[n + 1] = 0x80 | (c >> 6 & 0x3F); out[n + 2] = 0x80 | (c & 0x3F); }
        n += k;
    }
    out[n] = 0;
}

/* Parses up to max whitespace-separated integers (in the given base); returns how many. */
static int ints(const char *s, long *out, int max, int base)
{
    int n = 0;
    while (n < max) {
        char *end;
        long v = strtol(s, &end, base);
        if (end == s) break;
        out[n++] = v;
        s = end;
    }
    return n;
}

/* "YYYY-MM-DD HH:MM:SS" -> t[6]; returns 1 if all six fields were read. */
static int datetime(const char *s, int t[6])
{
    return sscanf(s, "%d-%d-%d %d:%d:%d", &t[0], &t[1], &t[2], &t[3], &t[4], &t[5]) == 6;
}

/* ---------- jobs ---------- */

static Item *find_item(Job *j, int tag)
{
    for (int i = 0; i < j->n; i++)
        if (!j->it[i].raw && j->it[i].tag == tag) return &j->it[i];
    return NULL;
}

/* Appends an item; with replace, overwrites the first item with this tag instead (if any). */
static void put_item(Job *j, int tag, int raw, const void *v, int len, int replace)
{
    Item *it = replace ? find_item(j, tag) : NULL;
    if (!it && j->n < MAXI) { it = &j->it[j->n++]; it->tag = tag; it->raw = raw; }
    if (!it) return;
    it->len = len > 255 ? 255 : len;
    memcpy(it->v, v, it->len);
}

/* Stores n numbers of `width` bytes each, little-endian, as one item. */
static void add_numbers(Job *j, int tag, int raw, const long *v, int n, int width)
{
    uint8_t b[255];
    int len = 0;
    for (int i = 0; i < n && len + width <= 255; i++)
        for (int k = 0; k < width; k++) b[len++] = (uint8_t)((unsigned long)v[i] >> (8 * k));
    put_item(j, tag, raw, b, len, 0);
}

/* The little-endian number in an item's first (at most 4) bytes; 0 without the item. */
static uint32_t number(Item *it)
{
    uint32_t v = 0;
    for (int k = 0; it && k < it->len && k < 4; k++) v |= (uint32_t)it->v[k] << (8 * k);
    return v;
}

static uint32_t job_id(Job *j) { return number(find_item(j, T_ID)); }

static int job_status(Job *j)
{
    Item *it = find_item(j, T_STATUS);
    return it && it->len ? it->v[0] : 0;
}

static void set_status(Job *j, int st) { uint8_t b = st; put_item(j, T_STATUS, 0, &b, 1, 1); }

/* The record cb receives: items as tag, len, value (raw items verbatim). */
static uint8_t *record(Job *j, int32_t *size)
{
    uint8_t *r = malloc((size_t)j->n * 257 + 1), *p = r;
    for (int i = 0; r && i < j->n; i++) {
        if (!j->it[i].raw) { *p++ = j->it[i].tag; *p++ = j->it[i].len; }
        memcpy(p, j->it[i].v, j->it[i].len);
        p += j->it[i].len;
    }
    *size = r ? (int32_t)(p - r) : 0;
    return r;
}

/* Job keys of the state file: item tag, then either width 0 (UTF-8 text), 6 (date and
   time) or the width in bytes of each of at most max numbers. */
static const struct { const char *key; uint8_t tag, width, max; } jobkeys[] = {
    { "id", 0x05, 4, 1 }, { "name", 0x08, 0, 0 }, { "user", 0x0C, 0, 0 }, { "host", 0x0D, 0, 0 },
    { "copies", 0x0F, 2, 1 }, { "pages", 0x10, 2, 1 }, { "status", 0x11, 1, 1 },
    { "holdcause", 0x12, 4, 1 }, { "time", 0x16, 2, 1 }, { "mediainfo", 0x19, 0, 0 },
    { "entry", 0x1A, 6, 0 }, { "start", 0x1B, 6, 0 }, { "end", 0x1C, 6, 0 },
    { "source", 0x1D, 2, 1 }, { "type", 0x1E, 1, 1 }, { "size", 0x1F, 1, 1 },
    { "ink", 0x22, 2, 127 }, { "used", 0x23, 2, 2 }, { "printedcopies", 0x24, 2, 1 },
    { "printedpages", 0x25, 2, 1 }, { "warn", 0x26, 1, 2 }, { "paper", 0x27, 2, 2 },
};

static void job_key(Job *j, const char *key, const char *val)
{
    long v[255];
    int n, t[6];
    if (!strcmp(key, "raw")) add_numbers(j, 0, 1, v, ints(val, v, 255, 16), 1);
    for (size_t k = 0; k < sizeof jobkeys / sizeof *jobkeys; k++) {
        if (strcmp(key, jobkeys[k].key)) continue;
        int tag = jobkeys[k].tag, width = jobkeys[k].width;
        if (width == 0) put_item(j, tag, 0, val, (int)strlen(val), 0);
        else if (width == 6 && datetime(val, t)) {
            uint8_t b[6] = { t[0] - 2000, t[1], t[2], t[3], t[4], t[5] };
            put_item(j, tag, 0, b, 6, 0);
        } else if (width != 6 && (n = ints(val, v, jobkeys[k].max, 10)) > 0)
            add_numbers(j, tag, 0, v, n, width);
    }
}

/* ---------- printers and the state file ---------- */

static void printer_key(Printer *p, const char *key, const char *val)
{
    long v[50];
    unsigned a[4];
    if (!strcmp(key, "driver")) snprintf(p->driver, sizeof p->driver, "%s", val);
    else if (!strcmp(key, "serial")) snprintf(p->serial, sizeof p->serial, "%s", val);
    else if (!strcmp(key, "firmware")) snprintf(p->firmware, sizeof p->firmware, "%s", val);
    else if (!strcmp(key, "stm")) snprintf(p->stm, sizeof p->stm, "%s", val);
    else if (!strcmp(key, "status")) p->status = atoi(val);
    else if (!strcmp(key, "error")) p->error = atoi(val);
    else if (!strcmp(key, "deviceinfo")) p->devinfo = (uint8_t)strtol(val, NULL, 0);
    else if (!strcmp(key, "offline")) p->offline = 1;
    else if (!strcmp(key, "clock")) p->hasClock = datetime(val, p->clock);
    else if (!strcmp(key, "warnings")) {
        p->nwarn = ints(val, v, 50, 10);
        for (int i = 0; i < p->nwarn; i++) p->warn[i] = (uint8_t)v[i];
    } else if (!strcmp(key, "cartridges")) {
        p->ncart = ints(val, v, 20, 10);
        for (int i = 0; i < p->ncart; i++) p->cart[i] = (uint8_t)v[i];
    } else if (!strcmp(key, "ip")) {
        if (sscanf(val, "%u.%u.%u.%u", &a[0], &a[1], &a[2], &a[3]) == 4
            && a[0] < 256 && a[1] < 256 && a[2] < 256 && a[3] < 256) {
            for (int i = 0; i < 4; i++) p->ip[i] = (uint8_t)a[i];
            p->hasIp = 1;
        }
    } else if (!strcmp(key, "media")) {
        memset(v, 0, 9 * sizeof *v);
        ints(val, v, 9, 10);
        MEDIA_INFO *m = &p->media;
        for (int i = 0; i < 4; i++) m->mediaID[i] = (uint8_t)v[i];
        m->mediaWidth[0] = v[4]; m->mediaWidth[1] = v[5];
        m->mediaLengthUnit = v[6];
        m->mediaRemaining[0] = v[7]; m->mediaRemaining[1] = v[8];
        p->hasMedia = 1;
    } else if (!strcmp(key, "medianame") && p->nmn < MAXMN) {
        size_t k = strcspn(val, " \t");
        const char *name = val + k + strspn(val + k, " \t");
        snprintf(p->mnKey[p->nmn], 256, "%.*s", (int)k, val);
        snprintf(p->mnName[p->nmn++], 256, "%s", name);
    }
}

static void free_printer(Printer *p)
{
    for (int l = 0; l < 3; l++)
        for (int i = 0; i < p->njobs[l]; i++) free(p->jobs[l][i]);
    free(p);
}

/* Reads every printer of the state file into ps; returns their number (0 when no file). */
static int load(Printer **ps)
{
    const char *path = getenv("LFPHDD_PRINTERS");
    FILE *f = path ? fopen(path, "r") : NULL;
    if (!f) return 0;
    int n = 0, injob = 0;
    Printer *p = NULL;
    Job *j = NULL;
    char *line = NULL;
    size_t cap = 0;
    while (getline(&line, &cap, f) >= 0) {
        char *s = line, *e = line + strlen(line);
        if (!strncmp(s, "\xEF\xBB\xBF", 3)) s += 3;  /* UTF-8 byte order mark */
        while (isspace((unsigned char)*s)) s++;
        while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
        if (!*s || *s == '#') continue;
        char *val = s + strcspn(s, " \t");
        if (*val) *val++ = 0;
        while (isspace((unsigned char)*val)) val++;
        if (!strcmp(s, "printer")) {
            p = n < MAXP ? calloc(1, sizeof *p) : NULL;
            if (p) {
                snprintf(p->name, sizeof p->name, "%s", val);
                p->status = 4;
                ps[n++] = p;
            }
            injob = 0;
        } else if (!strcmp(s, "job")) {
            int l = !strcmp(val, "queue") ? QUEUE : !strcmp(val, "hdd") ? HDD
                  : !strcmp(val, "history") ? HISTORY : -1;
            j = NULL;
            if (p && l >= 0 && p->njobs[l] < MAXJ && (j = calloc(1, sizeof *j)))
                p->jobs[l][p->njobs[l]++] = j;
            injob = 1;
        } else if (injob) {
            if (j) job_key(j, s, val);
        } else if (p) printer_key(p, s, val);
    }
    free(line);
    fclose(f);
    return n;
}

/* Loads the file and returns the printer with that UTF-16 queue name (caller frees), or NULL. */
static Printer *load_one(const uint16_t *name16)
{
    Printer *ps[MAXP], *found = NULL;
    char name[256];
    if (!name16) return NULL;
    to8(name16, name, sizeof name);
    int n = load(ps);
    for (int i = 0; i < n; i++) {
        if (!found && !strcmp(ps[i]->name, name)) found = ps[i];
        else free_printer(ps[i]);
    }
    return found;
}

/* ---------- handle helpers ---------- */

/* Locks the handle's printer; NULL (and unlocked) when there is none or it is offline. */
static Printer *reach(void **h)
{
    Printer *p = h ? *h : NULL;
    if (p) pthread_mutex_lock(&p->mu);
    if (p && p->offline) { pthread_mutex_unlock(&p->mu); p = NULL; }
    return p;
}

static int32_t unlock(Printer *p, int32_t rc) { pthread_mutex_unlock(&p->mu); return rc; }

/* Position of the job with this id in list l, or -1. */
static int find_job(Printer *p, int l, uint32_t id)
{
    for (int i = 0; i < p->njobs[l]; i++)
        if (job_id(p->jobs[l][i]) == id) return i;
    return -1;
}

static Job *take_job(Printer *p, int l, int i)
{
    Job *j = p->jobs[l][i];
    memmove(&p->jobs[l][i], &p->jobs[l][i + 1], (p->njobs[l] - i - 1) * sizeof(Job *));
    p->njobs[l]--;
    return j;
}

static void put_job(Printer *p, int l, int i, Job *j)
{
    memmove(&p->jobs[l][i + 1], &p->jobs[l][i], (p->njobs[l] - i) * sizeof(Job *));
    p->jobs[l][i] = j;
    p->njobs[l]++;
}

/* ---------- driver-access entry points ---------- */

API int32_t CreatePrinterObject(const uint16_t *printerName, void **h)
{
    if (!h) return 0;
    Printer *p = load_one(printerName);
    if (p) pthread_mutex_init(&p->mu, NULL);
    *h = p;
    return p != NULL;
}

API int32_t DeletePrinterObject(void **h)
{
    if (h && *h) {
        pthread_mutex_destroy(&((Printer *)*h)->mu);
        free_printer(*h);
        *h = NULL;
    }
    return 1;
}

API int32_t GetPrinterInformation(void **h, PRINT_STATUS *s)
{
    Printer *p = reach(h);
    if (!p) return 0;
    if (!s) return unlock(p, 0);
    if (s->serial && s->serialSize > 0) to16(p->serial, s->serial, s->serialSize);
    if (s->fwVer && s->fwVerSize > 0) to16(p->firmware, s->fwVer, s->fwVerSize);
    s->statusCode = p->status;
    s->errCode = p->error;
    s->deviceInfo2 = p->devinfo;
    int nw = p->nwarn < s->warnninCodeSize ? p->nwarn : s->warnninCodeSize;
    int nc = p->ncart < s->cartridgeCodeSize ? p->ncart : s->cartridgeCodeSize;
    s->warnningCount = nw > 0 ? nw : 0;
    s->cartridgeCount = nc > 0 ? nc : 0;
    memset(s->warnningCode, 0, sizeof s->warnningCode);
    memset(s->cartridgeCode, 0, sizeof s->cartridgeCode);
    memcpy(s->warnningCode, p->warn, s->warnningCount);
    memcpy(s->cartridgeCode, p->cart, s->cartridgeCount);
    return unlock(p, 1);
}

/* Builds the records under the lock, then hands them to cb without it
   (cb calls back into this library with the same handle). */
static int32_t enum_list(void **h, int l, EnumCb cb, uint16_t maxJobs, CancelCb isCancel)
{
    Printer *p = reach(h);
    if (!p) return CMDRC_ERROR;
    uint8_t *recs[MAXJ];
    int32_t sizes[MAXJ];
    int n = 0;
    for (int pass = (l == QUEUE ? 0 : 1); pass < 2; pass++)  /* queue: printing jobs first */
        for (int i = 0; i < p->njobs[l] && n < maxJobs; i++)
            if (l != QUEUE || (job_status(p->jobs[l][i]) == 2) == (pass == 0))
                recs[n] = record(p->jobs[l][i], &sizes[n]), n++;
    unlock(p, 0);
    int i = 0;
    for (; i < n && !(isCancel && isCancel()); i++)
        if (cb && recs[i]) cb(recs[i], sizes[i]);
    for (int k = 0; k < n; k++) free(recs[k]);
    return i < n ? HDD_EXEC_ABORT : CMDRC_NONE;
}

API int32_t EnumJobsInQueue(void **h, EnumCb cb, uint16_t maxJobs, CancelCb isCancel)
{ return enum_list(h, QUEUE, cb, maxJobs, isCancel); }
API int32_t EnumJobsInHDD(void **h, EnumCb cb, uint16_t maxJobs, CancelCb isCancel)
{ return enum_list(h, HDD, cb, maxJobs, isCancel); }
API int32_t EnumHistoryOfJobs(void **h, EnumCb cb, uint16_t maxJobs, CancelCb isCancel)
{ return enum_list(h, HISTORY, cb, maxJobs, isCancel); }

API int32_t GetJobInAllByJobID(void **h, EnumCb cb, uint32_t jobId)
{
    Printer *p = reach(h);
    if (!p) return CMDRC_ERROR;
    uint8_t *rec = NULL;
    int32_t size = 0;
    for (int l = QUEUE, i; l <= HISTORY && !rec; l++)
        if ((i = find_job(p, l, jobId)) >= 0) rec = record(p->jobs[l][i], &size);
    unlock(p, 0);
    if (!rec) return CMDRC_JOBBLOCK;
    if (cb) cb(rec, size);
    free(rec);
    return CMDRC_NONE;
}

/* Queues a copy of the HDD job under its own id; its time (T_TIME) is the HDD job's
   time per copy times the copies asked, rounded up. */
API int32_t PrintJob(void **h, uint32_t jobId, uint16_t copies, const uint16_t *userName)
{
    Printer *p = reach(h);
    if (!p) return CMDRC_ERROR;
    int i = find_job(p, HDD, jobId);
    Job *j;
    if (i < 0 || copies == 0 || p->njobs[QUEUE] >= MAXJ || !(j = malloc(sizeof *j)))
        return unlock(p, CMDRC_JOBBLOCK);
    char user[256];
    to8(userName, user, sizeof user);
    uint8_t c[2] = { copies, copies >> 8 };
    *j = *p->jobs[HDD][i];
    Item *copies_item = find_item(j, T_COPIES), *time_item = find_item(j, T_TIME);
    uint32_t per = copies_item ? number(copies_item) : 1;
    if (time_item && per) {
        uint32_t t = (number(time_item) * copies + per - 1) / per;
        uint8_t tb[2] = { t, t >> 8 };
        put_item(j, T_TIME, 0, tb, 2, 1);
    }
    set_status(j, 1);
    put_item(j, T_COPIES, 0, c, 2, 1);
    put_item(j, T_USER, 0, user, (int)strlen(user), 1);
    p->jobs[QUEUE][p->njobs[QUEUE]++] = j;
    return unlock(p, CMDRC_NONE);
}

/* The other job commands: the job must be in the command's list with a fitting status. */
enum { HOLD, RELEASE, CANCEL, DELETE, TOFIRST };
static int32_t command(void **h, uint32_t jobId, int op)
{
    Printer *p = reach(h);
    if (!p) return CMDRC_ERROR;
    int l = op == DELETE ? HDD : QUEUE, i = find_job(p, l, jobId);
    int st = i < 0 ? -1 : job_status(p->jobs[l][i]);
    int ok = op == HOLD ? st == 1 : op == RELEASE ? st == 3 : op == CANCEL ? st >= 1 && st <= 3
           : op == DELETE ? i >= 0 : st == 1;
    if (!ok) return unlock(p, CMDRC_JOBBLOCK);
    if (op == HOLD || op == RELEASE) {
        set_status(p->jobs[l][i], op == HOLD ? 3 : 1);
        return unlock(p, CMDRC_NONE);
    }
    Job *j = take_job(p, l, i);
    if (op == DELETE) free(j);
    else if (op == CANCEL) {
        set_status(j, 5);
        if (p->njobs[HISTORY] >= MAXJ) free(take_job(p, HISTORY, 0));  /* full: drop the oldest */
        p->jobs[HISTORY][p->njobs[HISTORY]++] = j;
    } else {  /* TOFIRST: ahead of the waiting jobs, behind the printing ones */
        int to = 0;
        while (to < p->njobs[QUEUE] && job_status(p->jobs[QUEUE][to]) == 2) to++;
        put_job(p, QUEUE, to, j);
    }
    return unlock(p, CMDRC_NONE);
}

API int32_t HoldJob(void **h, uint32_t jobId) { return command(h, jobId, HOLD); }
API int32_t HoldCancelJob(void **h, uint32_t jobId) { return command(h, jobId, RELEASE); }
API int32_t CancelJob(void **h, uint32_t jobId) { return command(h, jobId, CANCEL); }
API int32_t DeleteJob(void **h, uint32_t jobId) { return command(h, jobId, DELETE); }
API int32_t MoveToFirstJob(void **h, uint32_t jobId) { return command(h, jobId, TOFIRST); }

API int32_t GetSTMPath(const uint16_t *printerName, uint16_t *buf, uint32_t capacity)
{
    Printer *p = load_one(printerName);
    if (!p) return 0;
    if (buf && capacity > 0) to16(p->stm, buf, capacity);
    free_printer(p);
    return 1;
}

/* Waits for a launched status monitor in the background so it leaves no zombie. */
static void *reap(void *pid) { waitpid((pid_t)(intptr_t)pid, NULL, 0); return NULL; }

API int32_t LaunchSTM(const uint16_t *printerName)
{
    extern char **environ;
    Printer *p = load_one(printerName);
    pid_t pid;
    pthread_t t;
    int ok = p && p->stm[0];
    if (ok) {
        char *argv[] = { p->stm, NULL };
        ok = posix_spawn(&pid, p->stm, NULL, NULL, argv, environ) == 0;
        if (ok && pthread_create(&t, NULL, reap, (void *)(intptr_t)pid) == 0) pthread_detach(t);
    }
    if (p) free_printer(p);
    return ok;
}

API int32_t IsCanGetIPAdrress(void **h)
{
    Printer *p = reach(h);
    return p ? unlock(p, p->hasIp) : 0;
}

API int32_t GetIPAdrressByteArray(void **h, uint8_t *buf, int32_t len)
{
    Printer *p = reach(h);
    if (!p) return 0;
    if (!p->hasIp || !buf || len < 4) return unlock(p, 0);
    memcpy(buf, p->ip, 4);
    return unlock(p, 1);
}

API int32_t GetPrinterTime(void **h, uint8_t *buf, int32_t len)
{
    Printer *p = reach(h);
    if (!p) return 0;
    if (!buf || len < 14) return unlock(p, 0);
    int t[6];
    if (p->hasClock) memcpy(t, p->clock, sizeof t);
    else {
        time_t now = time(NULL);
        struct tm tm;
        localtime_r(&now, &tm);
        t[0] = tm.tm_year + 1900; t[1] = tm.tm_mon + 1; t[2] = tm.tm_mday;
        t[3] = tm.tm_hour; t[4] = tm.tm_min; t[5] = tm.tm_sec;
    }
    char s[64];
    snprintf(s, sizeof s, "%04X%02X%02X%02X%02X%02X", t[0] & 0xFFFF,
             t[1] & 0xFF, t[2] & 0xFF, t[3] & 0xFF, t[4] & 0xFF, t[5] & 0xFF);
    memcpy(buf, s, 14);
    return unlock(p, 1);
}

API int32_t GetMediaInformation(void **h, MEDIA_INFO *m)
{
    Printer *p = reach(h);
    if (!p) return 0;
    if (!p->hasMedia || !m) return unlock(p, 0);
    *m = p->media;
    return unlock(p, 1);
}

API int32_t SendWakeupCommand(void **h)
{
    Printer *p = reach(h);
    if (!p) return 0;
    if (p->status == 19) p->status = 4;
    return unlock(p, 1);
}

API int32_t GetMediaNameFromMediaInfo(const uint16_t *printerName, const uint16_t *mediaInfo,
                                      uint16_t *buf, uint32_t capacity)
{
    Printer *p = load_one(printerName);
    char key[256];
    int found = 0;
    to8(mediaInfo, key, sizeof key);
    for (int i = 0; p && mediaInfo && i < p->nmn && !found; i++)
        if ((found = !strcmp(p->mnKey[i], key)) && buf && capacity > 0)
            to16(p->mnName[i], buf, capacity);
    if (p) free_printer(p);
    return found;
}

/* ---------- winspool.drv ---------- */

#define PI2_SIZE 136  /* PRINTER_INFO_2W, Windows x64: 13 pointers + 8 DWORDs */

/* Copies a UTF-8 string as UTF-16 to buf + *off, stores its address at slot; advances *off. */
static void put_str(uint8_t *buf, size_t *off, uint8_t *slot, const char *s)
{
    size_t n = to16(s, NULL, 0) + 1;
    uint16_t *dst = (uint16_t *)(buf + *off);
    to16(s, dst, n);
    memcpy(slot, &dst, sizeof dst);
    *off += n * 2;
}

API int32_t EnumPrintersW(uint32_t flags, uint16_t *name, uint32_t level, uint8_t *pPrinterEnum,
                          uint32_t cbBuf, uint32_t *pcbNeeded, uint32_t *pcReturned)
{
    (void)flags; (void)name;
    if (level != 2) return 0;
    Printer *ps[MAXP];
    int n = load(ps);
    size_t need = (size_t)n * PI2_SIZE;
    for (int i = 0; i < n; i++)
        need += 2 * (to16(ps[i]->name, NULL, 0) + to16(ps[i]->driver, NULL, 0) + 4 + 3);
    int ok = need <= cbBuf && (pPrinterEnum || need == 0);
    if (pcbNeeded) *pcbNeeded = (uint32_t)need;
    if (pcReturned) *pcReturned = ok ? n : 0;
    if (ok && n > 0) {
        size_t off = (size_t)n * PI2_SIZE;
        memset(pPrinterEnum, 0, off);
        for (int i = 0; i < n; i++) {
            uint8_t *e = pPrinterEnum + (size_t)i * PI2_SIZE;
            put_str(pPrinterEnum, &off, e + 1 * 8, ps[i]->name);    /* pPrinterName */
            put_str(pPrinterEnum, &off, e + 3 * 8, "LFP:");         /* pPortName */
            put_str(pPrinterEnum, &off, e + 4 * 8, ps[i]->driver);  /* pDriverName */
        }
    }
    for (int i = 0; i < n; i++) free_printer(ps[i]);
    return ok;
}
