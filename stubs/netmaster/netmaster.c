/*
 * Stand-in for the network master library that ServoNetworkDebug reaches through DllFunc
 * (ec_close and the other ec_* entry points). The real library drives a network card and the
 * drives behind it; these machines have neither, so this library simulates the network.
 *
 * The simulated network is listed in netmaster.conf (beside this library, or the file named by
 * NETMASTER_CONF). Each drive has its identity, one object dictionary per axis, a state and an
 * EEPROM. The objects are the drive's 16-bit parameter words: the word at parameter address A
 * (the same address the serial protocol uses, PROTOCOL.md 3.1) of axis n is object
 * index 0x2000 + 0x800 * n + (A >> 8), subindex A & 0xFF. The P parameters start at the
 * DefaultValue of the drive's <model>/<firmware>/AllPara.xml, read from the lib sources folder
 * NETMASTER_LIB (default: the folder given to gcc as -DNETMASTER_LIB_DEFAULT).
 * Side effects as on the serial drive: F1-05 enables (run) and disables (idle), F0-01 = 1
 * restores the defaults, FE-04 copies a word to UF-09; U words are read-only.
 * Test run (ServoNetworkDebug.TrialRun): F1-00 = 1 servo on (run), F1-05 = 2/3 jogs forward/reverse
 * at P3-18 r/min while on, F1-07 = 0x0A00 stops; the motor speed is U0-00 and the position
 * U0-57..60 (64 bits, 2^17 pulses a turn). A firmware file named <name>_<hex version>.bin
 * becomes the firmware the drive reports (U2-07).
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include <unistd.h>

#ifndef NETMASTER_LIB_DEFAULT
#define NETMASTER_LIB_DEFAULT "lib"
#endif

#define MAX_SLAVES 8
#define MAX_AXES 4
#define WORDS 0x10000
#define EEPROM_SIZE (128 * 1024)

/* Error codes: SDO abort codes as the network reports them, negatives from the master. */
#define EC_OK 0
#define EC_NOT_OPEN (-1)
#define EC_NO_SLAVE (-2)
#define EC_TOO_LARGE (-3)
#define EC_READ_ONLY 0x06010002
#define EC_NO_OBJECT 0x06020000
#define EC_DEVICE_STATE 0x08000022

/* Status words (PROTOCOL.md 3.6): UF-00 flags, UF-10 bits 1-3 the state. */
#define ST_IDLE 1
#define ST_RUN 2

typedef struct
{
    uint16_t station;
    char model[64];
    uint16_t firmware;
    uint16_t series;
    uint16_t servotype;
    uint32_t modelval;
    int axes;
    uint16_t *words[MAX_AXES];
    uint16_t *defaults;          /* P words from AllPara.xml, shared by every axis */
    uint8_t eeprom[EEPROM_SIZE];
    int eeprom_len;
    char firmware_file[256];     /* last file downloaded by FoE */
    int firmware_len;
    double motion_time[MAX_AXES];
} slave_t;

static slave_t slaves[MAX_SLAVES];
static int slave_count = -1;     /* -1: network not loaded yet */
static int is_open;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void set_status(slave_t *s, int axis, int state)
{
    s->words[axis][0x1F00] = 0;
    s->words[axis][0x1F0A] = (uint16_t)(state << 1);
}

/* Whether the axis of these words runs: UF-10 bits 1-3 hold ST_RUN. */
static int is_running(const uint16_t *w)
{
    return ((w[0x1F0A] >> 1) & 7) == ST_RUN;
}

/* Writes value into the nibbles first..last of a word. */
static void set_nibbles(uint16_t *w, int first, int last, long value)
{
    int bits = (last - first + 1) * 4;
    uint16_t mask = (uint16_t)(((1L << bits) - 1) << (first * 4));
    *w = (uint16_t)((*w & ~mask) | ((value << (first * 4)) & mask));
}

static const char *tag_text(const char *from, const char *end, const char *tag, char *out, int size)
{
    char open[64], close[64];
    snprintf(open, sizeof open, "<%s>", tag);
    snprintf(close, sizeof close, "</%s>", tag);
    const char *a = strstr(from, open);
    if (a == NULL || a >= end) return NULL;
    a += strlen(open);
    const char *b = strstr(a, close);
    if (b == NULL || b > end) return NULL;
    int n = (int)(b - a) < size - 1 ? (int)(b - a) : size - 1;
    memcpy(out, a, n);
    out[n] = 0;
    return out;
}

/* The range mark of a serial: the full-width "～", or an ASCII "~" (normalised to it by the program). */
static const char *find_tilde(const char *s, int *len)
{
    const char *t = strstr(s, "\xEF\xBD\x9E");
    *len = 3;
    if (t == NULL)
    {
        t = strchr(s, '~');
        *len = 1;
    }
    return t;
}

/* Address of "Pg-nn" / "Ug-nnn" as XMLParaItem.GetAddress computes it; -1 for others. */
static int serial_address(const char *s)
{
    int prefix;
    switch (s[0])
    {
        case 'P': prefix = 0; break;
        case 'U': prefix = 1; break;
        case 'F': prefix = 2; break;
        default: return -1;
    }
    int group;
    if (s[1] >= '0' && s[1] <= '9') group = s[1] - '0';
    else if (s[1] >= 'A' && s[1] <= 'F') group = s[1] - 'A' + 10;
    else if (s[1] >= 'a' && s[1] <= 'f') group = s[1] - 'a' + 10;
    else return -1;
    if (s[2] != '-') return -1;
    int index = atoi(s + 3);
    return (prefix << 12) | (group << 8) | (index & 0xFF);
}

/* Seeds the P words from AllPara.xml and sets the group lengths UE-01.. and UE-18... */
static void load_defaults(slave_t *s, const char *lib)
{
    char path[512];
    snprintf(path, sizeof path, "%s/%s/%04X/AllPara.xml", lib, s->model, s->firmware);
    FILE *f = fopen(path, "rb");
    if (f == NULL)
    {
        fprintf(stderr, "netmaster: %s not found, parameters start at 0\n", path);
        return;
    }
    fseek(f, 0, SEEK_END);
    long size = ftell(f);
    fseek(f, 0, SEEK_SET);
    char *xml = malloc(size + 1);
    size = (long)fread(xml, 1, size, f);
    xml[size] = 0;
    fclose(f);

    int plen[16] = { 0 }, ulen[6] = { 0 };
    const char *p = xml;
    /* SerialNumber opens each XMLParaItem, so an item's fields lie before the next one. */
    while ((p = strstr(p, "<SerialNumber>")) != NULL)
    {
        const char *next = strstr(p + 1, "<SerialNumber>");
        const char *end = next ? next : xml + size;
        const char *start = p;
        char serial[64];
        tag_text(p, end, "SerialNumber", serial, sizeof serial);
        p = end;
        int addr = serial_address(serial);
        if (addr < 0) continue;
        /* Word count the serial spans: "A～B" with B a full name (32 or 64 bits). */
        int tlen;
        const char *tilde = find_tilde(serial, &tlen);
        const char *dot = strchr(serial, '.');
        int span = 1;
        if (tilde && !dot && serial_address(tilde + tlen) >= 0)
            span = serial_address(tilde + tlen) - addr + 1;
        int group = (addr >> 8) & 0xF;
        int last = (addr & 0xFF) + span;
        if ((addr >> 12) == 0 && last > plen[group]) plen[group] = last;
        if ((addr >> 12) == 1 && group < 6 && last > ulen[group]) ulen[group] = last;
        if ((addr >> 12) != 0) continue;

        char def[64] = "0", ishex[16] = "false";
        tag_text(start, end, "DefaultValue", def, sizeof def);
        tag_text(start, end, "IsHex", ishex, sizeof ishex);
        long value = strtol(def, NULL, strcmp(ishex, "true") == 0 ? 16 : 10);
        if (span >= 2)
        {
            /* 32-bit P parameters are kept in decimal halves: low = v % 10000, high = v / 10000. */
            s->defaults[addr] = (uint16_t)(value % 10000);
            s->defaults[addr + 1] = (uint16_t)(value / 10000);
        }
        else if (dot)
        {
            int first = atoi(dot + 1);
            const char *dot2 = strchr(dot + 1, '.');
            int lastn = tilde ? atoi(tilde + tlen) : dot2 ? atoi(dot2 + 1) : first;
            set_nibbles(&s->defaults[addr], first, lastn, value);
        }
        else
        {
            s->defaults[addr] = (uint16_t)value;
        }
    }
    free(xml);
    for (int g = 0; g < 16; g++) s->defaults[0x1E01 + g] = (uint16_t)plen[g];
    for (int g = 0; g < 6; g++) s->defaults[0x1E12 + g] = (uint16_t)ulen[g];
}

/* Moves the position on at the speed held since the last call, then takes the commanded speed. */
static void motion(slave_t *s, int axis)
{
    uint16_t *w = s->words[axis];
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    double now = t.tv_sec + t.tv_nsec / 1e9;
    int64_t pos = 0;
    for (int i = 0; i < 4; i++) pos |= (int64_t)w[0x1039 + i] << (16 * i);
    if (s->motion_time[axis] > 0) pos += (int64_t)((int16_t)w[0x1000] / 60.0 * (now - s->motion_time[axis]) * (1 << 17));
    for (int i = 0; i < 4; i++) w[0x1039 + i] = (uint16_t)(pos >> (16 * i));
    s->motion_time[axis] = now;
    int on = w[0x2100] == 1 && is_running(w);
    int dir = !on ? 0 : w[0x2105] == 2 ? 1 : w[0x2105] == 3 ? -1 : 0;
    w[0x1000] = w[0x1001] = (uint16_t)(dir * w[0x0312]);
}

/* Factory state of one axis: P defaults, identity, group lengths, idle. */
static void reset_axis(slave_t *s, int axis)
{
    uint16_t *w = s->words[axis];
    memcpy(w, s->defaults, 0x1000 * sizeof(uint16_t));
    for (int g = 0; g < 16; g++) w[0x1E01 + g] = s->defaults[0x1E01 + g];
    for (int g = 0; g < 6; g++) w[0x1E12 + g] = s->defaults[0x1E12 + g];
    w[0x070A] = (uint16_t)(axis + 1);
    w[0x1200] = 50;                      /* U2-00 power frequency */
    w[0x1201] = s->series;               /* U2-01 series code */
    w[0x1207] = s->firmware;             /* U2-07 firmware, hex digits */
    w[0x1208] = 0x3100;                  /* U2-08 hardware version */
    w[0x1219] = (uint16_t)(s->modelval & 0xFFFF);
    w[0x121A] = (uint16_t)(s->modelval >> 16);
    w[0x121F] = s->servotype;            /* U2-31 servotype */
    for (int i = 0; i < 8; i++) w[0xF600 + i] = (uint16_t)(s->station * 16 + i);
    set_status(s, axis, ST_IDLE);
}

/* The SII image the EEPROM starts with: vendor, product code, revision and serial number. */
static void init_eeprom(slave_t *s)
{
    uint32_t fields[4] = { 0x00000A5Eu, s->modelval, s->firmware, s->station };
    memset(s->eeprom, 0, sizeof s->eeprom);
    for (int i = 0; i < 4; i++)
        memcpy(s->eeprom + 0x10 + 4 * i, &fields[i], 4);
    s->eeprom_len = 0x80;
}

static const char *library_dir(char *buf, int size)
{
    Dl_info info;
    if (dladdr((void *)library_dir, &info) == 0 || info.dli_fname == NULL) return ".";
    snprintf(buf, size, "%s", info.dli_fname);
    char *slash = strrchr(buf, '/');
    if (slash == NULL) return ".";
    *slash = 0;
    return buf;
}

/* Reads netmaster.conf once per process: the drives keep their state while the master closes. */
static int load_network(void)
{
    if (slave_count >= 0) return slave_count > 0 ? 0 : EC_NO_SLAVE;
    char dir[512], path[600];
    const char *conf = getenv("NETMASTER_CONF");
    if (conf == NULL)
    {
        snprintf(path, sizeof path, "%s/netmaster.conf", library_dir(dir, sizeof dir));
        conf = path;
    }
    const char *lib = getenv("NETMASTER_LIB");
    if (lib == NULL) lib = NETMASTER_LIB_DEFAULT;
    FILE *f = fopen(conf, "r");
    slave_count = 0;
    if (f == NULL)
    {
        fprintf(stderr, "netmaster: %s not found, no drives on the network\n", conf);
        return EC_NO_SLAVE;
    }
    char line[256];
    while (fgets(line, sizeof line, f) && slave_count < MAX_SLAVES)
    {
        slave_t *s = &slaves[slave_count];
        unsigned station, firmware, series, servotype, modelval;
        int axes;
        char model[64];
        if (sscanf(line, "slave %u %63s %x %u %u %u %d", &station, model, &firmware, &series,
                   &servotype, &modelval, &axes) != 7 || axes < 1 || axes > MAX_AXES)
            continue;
        s->station = (uint16_t)station;
        snprintf(s->model, sizeof s->model, "%s", model);
        s->firmware = (uint16_t)firmware;
        s->series = (uint16_t)series;
        s->servotype = (uint16_t)servotype;
        s->modelval = modelval;
        s->axes = axes;
        s->defaults = calloc(WORDS, sizeof(uint16_t));
        load_defaults(s, lib);
        for (int a = 0; a < axes; a++)
        {
            s->words[a] = calloc(WORDS, sizeof(uint16_t));
            reset_axis(s, a);
        }
        init_eeprom(s);
        slave_count++;
    }
    fclose(f);
    return slave_count > 0 ? 0 : EC_NO_SLAVE;
}

static slave_t *find_slave(uint16_t station)
{
    for (int i = 0; i < slave_count; i++)
        if (slaves[i].station == station) return &slaves[i];
    return NULL;
}

/* Maps an object to (axis, word address); returns 0 when the drive has no such object. */
static int map_object(slave_t *s, uint16_t index, uint8_t sub, int *axis, uint16_t *addr)
{
    if (index < 0x2000) return 0;
    int a = (index - 0x2000) / 0x800;
    if (a >= s->axes) return 0;
    *axis = a;
    *addr = (uint16_t)((((index - 0x2000) % 0x800) << 8) | sub);
    return ((index - 0x2000) % 0x800) <= 0xFF;
}

/* The drive at a station while the master is open; returns EC_OK, EC_NOT_OPEN or EC_NO_SLAVE. */
static int open_slave(uint16_t station, slave_t **s)
{
    *s = is_open ? find_slave(station) : NULL;
    return !is_open ? EC_NOT_OPEN : *s == NULL ? EC_NO_SLAVE : EC_OK;
}

/* The drive, axis and word address of an object; returns open_slave's error or EC_NO_OBJECT. */
static int find_object(uint16_t station, uint16_t index, uint8_t sub, slave_t **s, int *axis, uint16_t *addr)
{
    int rc = open_slave(station, s);
    if (rc == EC_OK && !map_object(*s, index, sub, axis, addr)) rc = EC_NO_OBJECT;
    return rc;
}

/* A mailbox transfer takes time on a real network; it is spent outside the lock. */
static void transfer_delay(void)
{
    usleep(200);
}

int ec_version(void)
{
    return 0x0100;
}

/* Opens the master on the network. */
int ec_init(void)
{
    pthread_mutex_lock(&lock);
    int rc = load_network();
    is_open = rc == 0;
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Number of drives found on the network. */
int ec_scan(void)
{
    pthread_mutex_lock(&lock);
    int n = is_open ? slave_count : EC_NOT_OPEN;
    pthread_mutex_unlock(&lock);
    transfer_delay();
    return n;
}

/* Station address of the drive at a network position (0 = first). */
uint16_t ec_slave_station(int position)
{
    pthread_mutex_lock(&lock);
    uint16_t st = is_open && position >= 0 && position < slave_count ? slaves[position].station : 0;
    pthread_mutex_unlock(&lock);
    return st;
}

int ec_sdo_read(uint16_t station, uint16_t index, uint8_t sub, int32_t *value)
{
    transfer_delay();
    pthread_mutex_lock(&lock);
    slave_t *s;
    int axis;
    uint16_t addr;
    int rc = find_object(station, index, sub, &s, &axis, &addr);
    if (rc == EC_OK)
    {
        motion(s, axis);
        *value = s->words[axis][addr];
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

int ec_sdo_write(uint16_t station, uint16_t index, uint8_t sub, int32_t value)
{
    transfer_delay();
    pthread_mutex_lock(&lock);
    slave_t *s;
    int axis;
    uint16_t addr;
    int rc = find_object(station, index, sub, &s, &axis, &addr);
    if (rc == EC_OK && addr >= 0x1000 && addr < 0x2000) rc = EC_READ_ONLY;
    else if (rc == EC_OK)
    {
        uint16_t *w = s->words[axis];
        if (addr == 0x2001 && value == 1)
        {
            if (is_running(w)) rc = EC_DEVICE_STATE;
            else reset_axis(s, axis);
        }
        else if (addr == 0x2105 || addr == 0x2100)
        {
            w[addr] = (uint16_t)value;
            if (value <= 1) set_status(s, axis, w[0x2100] == 1 || w[0x2105] == 1 ? ST_RUN : ST_IDLE);
        }
        else if (addr == 0x2107 && value == 0x0A00)
        {
            w[addr] = (uint16_t)value;
            w[0x2105] = 0;
        }
        else if (addr == 0x2E04)
        {
            w[addr] = (uint16_t)value;
            w[0x1F09] = w[(uint16_t)value];
        }
        else
        {
            w[addr] = (uint16_t)value;
        }
        motion(s, axis);
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Writes a new EEPROM image (at most 128 KiB) into a drive. */
int ec_eeprom_write(uint16_t station, const uint8_t *data, int length)
{
    pthread_mutex_lock(&lock);
    slave_t *s;
    int rc = open_slave(station, &s);
    if (rc == EC_OK && (length < 0 || length > EEPROM_SIZE)) rc = EC_TOO_LARGE;
    else if (rc == EC_OK)
    {
        memset(s->eeprom, 0, sizeof s->eeprom);
        memcpy(s->eeprom, data, length);
        s->eeprom_len = length;
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Reads up to length bytes of a drive's EEPROM; returns the count read or an error. */
int ec_eeprom_read(uint16_t station, uint8_t *data, int length)
{
    pthread_mutex_lock(&lock);
    slave_t *s;
    int rc = open_slave(station, &s);
    if (rc == EC_OK) rc = length < s->eeprom_len ? length : s->eeprom_len;
    if (rc > 0) memcpy(data, s->eeprom, rc);
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Receives a firmware file (file access over the network); the drive keeps its name and size. */
int ec_foe_write(uint16_t station, const char *name, const uint8_t *data, int length)
{
    (void)data;
    transfer_delay();
    pthread_mutex_lock(&lock);
    slave_t *s;
    int rc = open_slave(station, &s);
    if (rc == EC_OK && is_running(s->words[0])) rc = EC_DEVICE_STATE;
    else if (rc == EC_OK)
    {
        snprintf(s->firmware_file, sizeof s->firmware_file, "%s", name);
        s->firmware_len = length;
        const char *v = strrchr(name, '_');
        unsigned version;
        if (v != NULL && sscanf(v + 1, "%4x", &version) == 1)
        {
            s->firmware = (uint16_t)version;
            for (int a = 0; a < s->axes; a++) s->words[a][0x1207] = s->firmware;
        }
    }
    pthread_mutex_unlock(&lock);
    return rc;
}

/* Closes the master; the drives keep running with their objects. */
void ec_close(void)
{
    pthread_mutex_lock(&lock);
    is_open = 0;
    pthread_mutex_unlock(&lock);
}
