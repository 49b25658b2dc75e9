/*
 * Stand-in for the SQA-server client library (SqaAccess), built as libSqaAccess.so.
 * It plays the server on this machine: it keeps the target host/port and connection state,
 * lists the running server applications named in SqaAccess.txt, hands out clients, keeps
 * parameter values (int, real, string, binary, list), module items and module data per
 * address, seeded from SqaAccess.txt beside the library, and answers requests from what it
 * keeps through the callbacks each client registered. Callbacks are called on the caller's
 * thread before the request returns; SqaClient subscribes its wait before it sends.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <netdb.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define NAME_LENGTH 64
#define MAX_CLIENTS 32
#define MAX_APPS 8
#define STRING_MAX_LENGTH 255   /* limit of a string parameter that the data file does not size */
#define FPGA_READ 0x0200        /* module data codes of the FPGA register access */
#define FPGA_WRITE 0x0201

typedef struct { uint16_t Code; uint16_t Reserved; uint32_t Value; int32_t Length; void *pData; } MODULE_ACCESS_ITEM;
typedef struct { char Name[NAME_LENGTH]; char Unit[NAME_LENGTH]; } BASIC_PARAMETER_INFO;
typedef struct { int32_t Visible; int32_t Enabled; } PARAMETER_STATE_INFO;
typedef struct { int32_t IsSigned; int64_t LowerLimit; int64_t UpperLimit; int32_t Increment; } INT_PARAMETER_INFO;
typedef struct { int32_t Precision; int64_t LowerLimitNumerator; int64_t UpperLimitNumerator; int32_t IncrementNumerator; } REAL_PARAMETER_INFO;
typedef struct { char Name[NAME_LENGTH]; int32_t Value; } LIST_PARAMETER_ITEM;

typedef struct {
    int32_t Size;
    void (*NotifyParameterInfo)(uint32_t, const char *, BASIC_PARAMETER_INFO *);
    void (*NotifyParameterState)(uint32_t, const char *, PARAMETER_STATE_INFO *);
    void (*NotifyParameterInt)(uint32_t, const char *, INT_PARAMETER_INFO *, int64_t);
    void (*NotifyParameterReal)(uint32_t, const char *, REAL_PARAMETER_INFO *, int64_t);
    void (*NotifyParameterList)(uint32_t, const char *, int32_t, LIST_PARAMETER_ITEM *, int32_t);
    void (*NotifyParameterString)(uint32_t, const char *, const char *, int32_t);
    void (*NotifyParameterBinary)(uint32_t, const char *, const void *, int32_t);
    void (*NotifyAck)(uint32_t, const char *);
    void (*ShowAsyncMessageBox)(uint32_t, const char *, const char *, const char *, int32_t);
    void (*BeginWaitMessage)(const char *, const char *);
    void (*EndWaitMessage)(void);
    void (*NotifyModuleItem)(uint32_t, int32_t, MODULE_ACCESS_ITEM *);
    void (*NotifyModuleData)(uint32_t, int32_t, MODULE_ACCESS_ITEM *);
    void (*NotifyModuleDataEx)(uint32_t, int32_t, MODULE_ACCESS_ITEM *);
} CALLBACK_FUNCTIONS;

enum { T_INT, T_REAL, T_STRING, T_BINARY, T_LIST, T_ITEM, T_DATA };

/* One kept value: a parameter (key), a module item or module data ("#Hcode"), or an FPGA register ("FPGA@addr"). */
typedef struct Entry {
    struct Entry *next;
    int type, any;              /* any: seeded for every address, copied to an address when set there */
    uint32_t usc;
    char key[NAME_LENGTH];
    int64_t value, lower, upper; /* int value, real numerator, selected list value, item value */
    int32_t inc, precision;
    unsigned char *data;         /* string text or binary bytes */
    int size, max;
    LIST_PARAMETER_ITEM *items;
    int count;
} Entry;

typedef struct { int id; CALLBACK_FUNCTIONS funcs; } Client;

static pthread_mutex_t m_lock = PTHREAD_MUTEX_INITIALIZER;
static int m_loaded, m_state, m_port, m_nextClientId = 1, m_appCount;
static char m_host[256];
static char m_apps[MAX_APPS][NAME_LENGTH];
static Client m_clients[MAX_CLIENTS];
static Entry *m_entries;

/* ---- the kept values ---- */

static Entry *find(int module, uint32_t usc, const char *key, int any)
{
    for (Entry *e = m_entries; e; e = e->next) {
        int is_module = (e->type == T_ITEM || e->type == T_DATA);
        if (is_module == module && e->any == any && (any || e->usc == usc) && strcmp(e->key, key) == 0)
            return e;
    }
    return NULL;
}

static Entry *add(int type, uint32_t usc, const char *key, int any)
{
    Entry *e = calloc(1, sizeof(Entry));
    e->type = type; e->usc = usc; e->any = any;
    snprintf(e->key, NAME_LENGTH, "%s", key);
    e->lower = INT64_MIN; e->upper = INT64_MAX; e->inc = 1; e->max = -1;
    e->next = m_entries;
    m_entries = e;
    return e;
}

/* The value at an address: kept there, else the one seeded for every address. */
static Entry *lookup(int module, uint32_t usc, const char *key)
{
    Entry *e = find(module, usc, key, 0);
    return e ? e : find(module, usc, key, 1);
}

/* The entry to change at an address: a copy of the seeded one, or a new one of the given type. */
static Entry *writable(int module, uint32_t usc, const char *key, int type)
{
    Entry *e = find(module, usc, key, 0);
    if (e) return e;
    Entry *seed = find(module, usc, key, 1);
    e = add(seed ? seed->type : type, usc, key, 0);
    if (seed) {
        Entry *next = e->next;
        *e = *seed;
        e->next = next; e->any = 0; e->usc = usc;
        if (seed->data) { e->data = malloc(seed->size + 1); memcpy(e->data, seed->data, seed->size + 1); }
        if (seed->items) {
            e->items = malloc(seed->count * sizeof(LIST_PARAMETER_ITEM));
            memcpy(e->items, seed->items, seed->count * sizeof(LIST_PARAMETER_ITEM));
        }
    }
    return e;
}

static void set_bytes(Entry *e, const void *data, int size)
{
    if (e->max >= 0 && size > e->max) size = e->max;
    free(e->data);
    e->data = malloc(size + 1);
    if (size > 0) memcpy(e->data, data, size);
    e->data[size] = 0;
    e->size = size;
}

static int64_t rescale(int64_t v, int from, int to)
{
    for (; from < to; from++) v *= 10;
    for (; from > to; from--) v /= 10;
    return v;
}

static void module_key(char *key, uint16_t code)
{
    snprintf(key, NAME_LENGTH, "#H%04X", code);
}

/* ---- the data file ---- */

/* "12.5" with precision 3 gives 12500; no locale is involved. */
static int64_t parse_fixed(const char *s, int precision)
{
    int neg = (*s == '-'), frac = -1;
    int64_t v = 0;
    if (*s == '-' || *s == '+') s++;
    for (; *s && *s != ' '; s++) {
        if (*s == '.') { frac = 0; continue; }
        if (frac >= 0 && frac++ >= precision) continue;
        v = v * 10 + (*s - '0');
    }
    v = rescale(v, frac < 0 ? 0 : (frac > precision ? precision : frac), precision);
    return neg ? -v : v;
}

static int parse_hex(const char *s, unsigned char *out, int max)
{
    int n = 0;
    unsigned int b;
    while (n < max && *s) {
        while (*s == ' ' || *s == '\t') s++;
        if (sscanf(s, "%2x", &b) != 1) break;
        out[n++] = (unsigned char)b;
        s += 2;
    }
    return n;
}

static void load_line(char *line)
{
    char type[16], usc_text[32], key[NAME_LENGTH], rest[1024] = "";
    line[strcspn(line, "\r\n")] = 0;
    if (sscanf(line, "%15s", type) != 1 || type[0] == '#') return;
    if (strcmp(type, "app") == 0) {
        if (m_appCount < MAX_APPS && sscanf(line, "%*s %63s", m_apps[m_appCount]) == 1) m_appCount++;
        return;
    }
    int n = 0, m = 0;
    if (sscanf(line, "%*s %31s %n", usc_text, &n) < 1) return;
    if (line[n] == '"') {       /* a key in double quotes may hold spaces */
        char *end = strchr(line + n + 1, '"');
        if (!end) return;
        snprintf(key, NAME_LENGTH, "%.*s", (int)(end - line - n - 1), line + n + 1);
        sscanf(end + 1, " %n", &m);
        n = end + 1 + m - line;
    } else if (sscanf(line + n, "%63s %n", key, &m) < 1) return;
    else n += m;
    snprintf(rest, sizeof rest, "%s", line + n);
    int any = strcmp(usc_text, "*") == 0;
    uint32_t usc = any ? 0 : (uint32_t)strtoul(usc_text, NULL, 0);
    int module = (strcmp(type, "item") == 0 || strcmp(type, "data") == 0);
    if (module) module_key(key, (uint16_t)strtoul(key, NULL, 0));
    Entry *e = find(module, usc, key, any);
    if (!e) e = add(T_INT, usc, key, any);
    char a[64] = "", b[64] = "", c[64] = "", d[64] = "";
    int fields = sscanf(rest, "%63s %63s %63s %63s", a, b, c, d);
    unsigned char bytes[1024];
    if (strcmp(type, "int") == 0 || strcmp(type, "item") == 0) {
        e->type = module ? T_ITEM : T_INT;
        e->value = strtoll(a, NULL, 0);
        if (fields >= 4) { e->lower = strtoll(b, NULL, 0); e->upper = strtoll(c, NULL, 0); e->inc = (int32_t)strtol(d, NULL, 0); }
    } else if (strcmp(type, "real") == 0) {
        char inc[64] = "";
        e->type = T_REAL;
        e->precision = atoi(a);
        e->value = parse_fixed(b, e->precision);
        if (sscanf(rest, "%*s %*s %63s %63s %63s", c, d, inc) == 3) {
            e->lower = parse_fixed(c, e->precision); e->upper = parse_fixed(d, e->precision);
            e->inc = (int32_t)parse_fixed(inc, e->precision);
        }
    } else if (strcmp(type, "string") == 0) {
        int skip = strlen(rest);
        e->type = T_STRING;
        sscanf(rest, "%*s %n", &skip);
        e->max = atoi(a);
        set_bytes(e, rest + skip, strlen(rest + skip));
    } else if (strcmp(type, "binary") == 0 || strcmp(type, "data") == 0) {
        e->type = module ? T_DATA : T_BINARY;
        e->max = -1;
        set_bytes(e, bytes, parse_hex(rest, bytes, sizeof bytes));
        if (!module) e->max = e->size;
    } else if (strcmp(type, "list") == 0) {
        int skip = strlen(rest);
        e->type = T_LIST;
        e->value = strtoll(a, NULL, 0);
        sscanf(rest, "%*s %n", &skip);
        for (char *tok = strtok(rest + skip, "|"); tok; tok = strtok(NULL, "|")) {
            while (*tok == ' ') tok++;
            char *eq = strrchr(tok, '=');
            if (!eq) continue;
            e->items = realloc(e->items, (e->count + 1) * sizeof(LIST_PARAMETER_ITEM));
            LIST_PARAMETER_ITEM *it = &e->items[e->count++];
            memset(it, 0, sizeof *it);
            snprintf(it->Name, NAME_LENGTH, "%.*s", (int)(eq - tok), tok);
            it->Value = atoi(eq + 1);
        }
    }
}

/* Reads SqaAccess.txt from the folder this library was loaded from, once. Called under m_lock. */
static void ensure_loaded(void)
{
    Dl_info info;
    char path[4096], line[1200];
    if (m_loaded) return;
    m_loaded = 1;
    if (!dladdr((void *)ensure_loaded, &info) || !info.dli_fname) return;
    snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    size_t dir = slash ? (size_t)(slash + 1 - path) : 0;
    snprintf(path + dir, sizeof path - dir, "SqaAccess.txt");
    FILE *f = fopen(path, "r");
    if (!f) return;
    while (fgets(line, sizeof line, f)) load_line(line);
    fclose(f);
}

static void lock(void) { pthread_mutex_lock(&m_lock); ensure_loaded(); }
static void unlock(void) { pthread_mutex_unlock(&m_lock); }

static Client *client_of(int id)
{
    for (int i = 0; i < MAX_CLIENTS; i++)
        if (m_clients[i].id > 0 && m_clients[i].id == id) return &m_clients[i];
    return NULL;
}

/* The callbacks of one client (or all), copied so that they are called with the lock released. */
static int callbacks_of(int id, CALLBACK_FUNCTIONS *out)
{
    int n = 0;
    for (int i = 0; i < MAX_CLIENTS; i++)
        if (m_clients[i].id > 0 && (id == 0 || m_clients[i].id == id)) out[n++] = m_clients[i].funcs;
    return n;
}

/* ---- server and application ---- */

void SetTargetHost(const char *host) { lock(); snprintf(m_host, sizeof m_host, "%s", host ? host : ""); unlock(); }
void GetTargetHost(char *buffer, int buffer_size) { lock(); if (buffer_size > 0) snprintf(buffer, buffer_size, "%s", m_host); unlock(); }
void SetTargetPort(int port) { lock(); m_port = port; unlock(); }
int GetTargetPort(void) { lock(); int port = m_port; unlock(); return port; }

/* The server runs on whichever host the target names, if that name resolves. */
void ConnectServer(void)
{
    lock();
    if (m_state <= 0) {
        struct addrinfo *res = NULL;
        m_state = (m_host[0] && getaddrinfo(m_host, NULL, NULL, &res) == 0) ? 1 : -1;
        if (res) freeaddrinfo(res);
    }
    unlock();
}

void DisconnectServer(void)
{
    lock();
    m_state = 0;
    memset(m_clients, 0, sizeof m_clients);
    unlock();
}

int GetServerConnectionState(void) { lock(); int s = m_state; unlock(); return s; }
int GetApplicationCount(void) { lock(); int n = (m_state > 0) ? m_appCount : 0; unlock(); return n; }

/* Application IDs are 1-based positions in the data file's list. */
int GetApplicationNameAndID(int index, char *buffer, int buffer_size)
{
    int id = -1;
    lock();
    if (m_state > 0 && index >= 0 && index < m_appCount) {
        if (buffer_size > 0) snprintf(buffer, buffer_size, "%s", m_apps[index]);
        id = index + 1;
    }
    unlock();
    return id;
}

void Cleanup(void) { DisconnectServer(); }

/* ---- clients ---- */

int ConnectClient(int server_id, const char *client_name)
{
    int id = -1;
    (void)client_name;
    lock();
    if (m_state > 0 && server_id >= 1 && server_id <= m_appCount) {
        for (int i = 0; i < MAX_CLIENTS; i++) {
            if (m_clients[i].id <= 0) {
                memset(&m_clients[i], 0, sizeof m_clients[i]);
                id = m_clients[i].id = m_nextClientId++;
                break;
            }
        }
    }
    unlock();
    return id;
}

void DisconnectClient(int client_id)
{
    lock();
    Client *c = client_of(client_id);
    if (c) memset(c, 0, sizeof *c);
    unlock();
}

void DisconnectAllClients(void) { lock(); memset(m_clients, 0, sizeof m_clients); unlock(); }

/* A Size of 0 is a new, empty set of handlers; a shorter Size leaves the later handlers empty. */
void RegisterCallback(int client_id, const CALLBACK_FUNCTIONS *funcs)
{
    lock();
    Client *c = client_of(client_id);
    if (c) {
        memset(&c->funcs, 0, sizeof c->funcs);
        size_t size = (funcs && funcs->Size > 0) ? (size_t)funcs->Size : 0;
        memcpy(&c->funcs, funcs, size < sizeof c->funcs ? size : sizeof c->funcs);
    }
    unlock();
}

/* ---- parameters ---- */

/* A snapshot of an entry, taken under the lock and sent with it released. */
typedef struct { Entry e; CALLBACK_FUNCTIONS cb[MAX_CLIENTS]; int n; } Reply;

static int snapshot(Reply *r, int client_id, int module, uint32_t usc, const char *key)
{
    Entry *e = lookup(module, usc, key);
    r->n = callbacks_of(client_id, r->cb);
    if (!e) return 0;
    r->e = *e;
    r->e.data = e->data ? memcpy(malloc(e->size + 1), e->data, e->size + 1) : NULL;
    r->e.items = e->items ? memcpy(malloc(e->count * sizeof(LIST_PARAMETER_ITEM)), e->items, e->count * sizeof(LIST_PARAMETER_ITEM)) : NULL;
    return 1;
}

static void send_contents(Reply *r, uint32_t usc, const char *key, int with_info)
{
    Entry *e = &r->e;
    for (int i = 0; i < r->n; i++) {
        CALLBACK_FUNCTIONS *f = &r->cb[i];
        if (with_info && f->NotifyParameterInfo) {
            BASIC_PARAMETER_INFO info = { "", "" };
            snprintf(info.Name, NAME_LENGTH, "%s", key);
            f->NotifyParameterInfo(usc, key, &info);
        }
        if (with_info && f->NotifyParameterState) {
            PARAMETER_STATE_INFO state = { 1, 1 };
            f->NotifyParameterState(usc, key, &state);
        }
        if (e->type == T_INT && f->NotifyParameterInt) {
            INT_PARAMETER_INFO info = { 1, e->lower, e->upper, e->inc };
            f->NotifyParameterInt(usc, key, &info, e->value);
        } else if (e->type == T_REAL && f->NotifyParameterReal) {
            REAL_PARAMETER_INFO info = { e->precision, e->lower, e->upper, e->inc };
            f->NotifyParameterReal(usc, key, &info, e->value);
        } else if (e->type == T_LIST && f->NotifyParameterList) {
            f->NotifyParameterList(usc, key, e->count, e->items, (int32_t)e->value);
        } else if (e->type == T_STRING && f->NotifyParameterString) {
            f->NotifyParameterString(usc, key, e->data ? (char *)e->data : "", e->max < 0 ? STRING_MAX_LENGTH : e->max);
        } else if (e->type == T_BINARY && f->NotifyParameterBinary) {
            f->NotifyParameterBinary(usc, key, e->data, e->size);
        }
    }
    free(e->data);
    free(e->items);
}

/* After a change: the requester gets the ack, every client the new contents. */
static void changed(int client_id, uint32_t usc, const char *key, int is_parameter)
{
    Reply all;
    CALLBACK_FUNCTIONS me;
    int acked = callbacks_of(client_id, &me);
    int found = is_parameter && snapshot(&all, 0, 0, usc, key);
    unlock();
    if (found) send_contents(&all, usc, key, 0);
    if (acked && me.NotifyAck) me.NotifyAck(usc, key);
}

void RequestParameter(int client_id, uint32_t usc, const char *key)
{
    Reply r;
    lock();
    int found = client_of(client_id) && snapshot(&r, client_id, 0, usc, key);
    unlock();
    if (found) send_contents(&r, usc, key, 1);
}

/* An int sets an int parameter, or the selected value of a list, or a real in its own precision. */
void SetIntValue(int client_id, uint32_t usc, const char *key, int64_t value)
{
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    Entry *e = writable(0, usc, key, T_INT);
    e->value = rescale(value, 0, e->precision);
    changed(client_id, usc, key, 1);
}

void SetRealValue(int client_id, uint32_t usc, const char *key, int32_t precision, int64_t numerator)
{
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    Entry *e = lookup(0, usc, key) ? writable(0, usc, key, T_REAL) : NULL;
    if (!e) { e = add(T_REAL, usc, key, 0); e->precision = precision; }
    e->value = rescale(numerator, precision, e->precision);
    changed(client_id, usc, key, 1);
}

void SetStringValue(int client_id, uint32_t usc, const char *key, const char *value)
{
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    Entry *e = writable(0, usc, key, T_STRING);
    if (e->max < 0) e->max = STRING_MAX_LENGTH;
    set_bytes(e, value ? value : "", value ? strlen(value) : 0);
    changed(client_id, usc, key, 1);
}

void SetBinaryValue(int client_id, uint32_t usc, const char *key, const unsigned char *data, int data_size)
{
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    set_bytes(writable(0, usc, key, T_BINARY), data, data_size);
    changed(client_id, usc, key, 1);
}

/* A command leaves its argument as the key's text, where the key is no other kind of parameter. */
void ExecuteCommand(int client_id, uint32_t usc, const char *key, const char *arg)
{
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    Entry *e = lookup(0, usc, key);
    if (!e || e->type == T_STRING) {
        e = writable(0, usc, key, T_STRING);
        set_bytes(e, arg ? arg : "", arg ? strlen(arg) : 0);
    }
    changed(client_id, usc, key, 0);
}

/* No message box is ever shown, so there is no answer to wait for. */
void SendAsyncMessageResult(int client_id, uint32_t usc, const char *wait_key, int answer)
{
    (void)client_id; (void)usc; (void)wait_key; (void)answer;
}

/* ---- module items and data ---- */

void SetModuleItem(int client_id, uint32_t usc, int count, const MODULE_ACCESS_ITEM *items)
{
    char key[NAME_LENGTH];
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    for (int i = 0; i < count; i++) {
        module_key(key, items[i].Code);
        writable(1, usc, key, T_ITEM)->value = items[i].Value;
    }
    changed(client_id, usc, "XCMD_SITEM", 0);
}

static uint32_t be32(const unsigned char *p) { return (uint32_t)p[0] << 24 | p[1] << 16 | p[2] << 8 | p[3]; }

static uint32_t field_mask(int msb, int lsb)
{
    uint32_t width = (uint32_t)(msb - lsb + 1);
    return (width >= 32 ? 0xFFFFFFFFu : ((1u << width) - 1)) << lsb;
}

/* FPGA write: address, value (both big-endian), msb, lsb; the value goes into bits msb..lsb.
   A register never written reads 0, as after reset. */
static void fpga_write(uint32_t usc, const unsigned char *d)
{
    char key[NAME_LENGTH];
    snprintf(key, NAME_LENGTH, "FPGA@%08X", be32(d));
    Entry *e = writable(1, usc, key, T_ITEM);
    int msb = d[8] & 31, lsb = d[9] & 31;
    uint32_t mask = field_mask(msb, lsb);
    e->value = ((uint32_t)e->value & ~mask) | ((be32(d + 4) << lsb) & mask);
}

void SetModuleData(int client_id, uint32_t usc, int count, const MODULE_ACCESS_ITEM *items)
{
    char key[NAME_LENGTH];
    lock();
    if (!client_of(client_id)) { unlock(); return; }
    for (int i = 0; i < count; i++) {
        if (items[i].Code == FPGA_WRITE && items[i].Length >= 10) {
            fpga_write(usc, items[i].pData);
            continue;
        }
        module_key(key, items[i].Code);
        Entry *e = writable(1, usc, key, T_DATA);
        set_bytes(e, items[i].pData, items[i].pData ? items[i].Length : 0);
    }
    changed(client_id, usc, "XCMD_SETDATA", 0);
}

/* Builds a reply of the items found. kind: 0 items, 1 data (Length is the byte count asked for, 0 all), 2 data ex. */
static void module_reply(int client_id, uint32_t usc, int count, const MODULE_ACCESS_ITEM *items, int kind)
{
    char key[NAME_LENGTH];
    CALLBACK_FUNCTIONS cb[MAX_CLIENTS];
    MODULE_ACCESS_ITEM *reply = calloc(count > 0 ? count : 1, sizeof(MODULE_ACCESS_ITEM));
    int n = 0;
    lock();
    int ncb = client_of(client_id) ? callbacks_of(client_id, cb) : 0;
    for (int i = 0; i < count && ncb; i++) {
        MODULE_ACCESS_ITEM *r = &reply[n];
        const unsigned char *send = items[i].pData;
        r->Code = items[i].Code;
        if (kind == 2 && items[i].Code == FPGA_READ && send && items[i].Length >= 6) {
            snprintf(key, NAME_LENGTH, "FPGA@%08X", be32(send));
            Entry *e = lookup(1, usc, key);
            uint32_t v = e ? ((uint32_t)e->value & field_mask(send[4] & 31, send[5] & 31)) >> (send[5] & 31) : 0;
            unsigned char *p = r->pData = malloc(4);
            p[0] = v >> 24; p[1] = v >> 16; p[2] = v >> 8; p[3] = v;
            r->Length = 4;
            n++;
            continue;
        }
        module_key(key, items[i].Code);
        Entry *e = lookup(1, usc, key);
        if (!e || (kind == 0) != (e->type == T_ITEM)) continue;
        r->Value = (uint32_t)e->value;
        if (kind > 0) {
            r->Length = (kind == 1 && items[i].Length > 0 && items[i].Length < e->size) ? items[i].Length : e->size;
            r->pData = memcpy(malloc(r->Length + 1), e->data, r->Length);
        }
        n++;
    }
    unlock();
    for (int i = 0; i < ncb; i++) {
        if (kind == 0 && cb[i].NotifyModuleItem) cb[i].NotifyModuleItem(usc, n, reply);
        if (kind == 1 && cb[i].NotifyModuleData) cb[i].NotifyModuleData(usc, n, reply);
        if (kind == 2 && cb[i].NotifyModuleDataEx) cb[i].NotifyModuleDataEx(usc, n, reply);
    }
    for (int i = 0; i < n; i++) free(reply[i].pData);
    free(reply);
}

void RequestModuleItem(int client_id, uint32_t usc, int count, MODULE_ACCESS_ITEM *items)
{
    module_reply(client_id, usc, count, items, 0);
}

void RequestModuleData(int client_id, uint32_t usc, int count, MODULE_ACCESS_ITEM *items)
{
    module_reply(client_id, usc, count, items, 1);
}

void RequestModuleDataEx(int client_id, uint32_t usc, int send_count, MODULE_ACCESS_ITEM *send_data, int max_recv_count)
{
    module_reply(client_id, usc, send_count < max_recv_count ? send_count : max_recv_count, send_data, 2);
}
