/*
 * Stand-in for the instrument link library (Remote.dll, the CRemote_* functions RemoteElement
 * imports), built as libRemote.so. It is a plain simulated SCPI instrument, not a driver:
 * - the device names come from a setting: the environment variable REMOTE_DEVICES (names split
 *   by ';'), else the file Remote.devices.txt beside this library (one name a line);
 * - each device is one instrument, seeded from a plain data file: REMOTE_INSTRUMENT names it,
 *   else Remote.instrument.txt beside this library (its format is described in that file);
 * - it keeps the value of every setting it is sent and answers each query from what it keeps.
 *   Headers are compared in short form (":SOURce:PATTern" = ":SOUR:PATT" = ":SOURCE:PATTERN"),
 *   ';' joins commands, a header without a leading ':' continues the previous path, a
 *   ":NoCondCheck" node addresses the same setting as the header without it, and the
 *   headers ending in ":ID" (module-ID headers) select the module later settings belong to;
 * - *CLS empties the error queue, *RST brings back the seeded state, :SYST:ERR? reads the queue;
 *   a query it holds no value for gets no reply and queues -113.
 * Return codes follow Remotes.RET: 0 success, 1 more data follows, 2 timeout, 3 nothing to receive.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <unistd.h>

enum { R_SUCCESS = 0, R_SUCCESS_MAXCNT = 1, R_ERR_TIMEOUT = 2, R_ERR_RECEIVE = 3,
       R_ERR_PARAM = 4, R_ERR_NO_DEVICE = 5 };

typedef struct Entry { char *key; char *val; struct Entry *next; } Entry;

typedef struct Inst {
  char *name;
  Entry *values;      /* "route|HEADER" -> value */
  Entry *route;       /* module-ID headers in the order they were set */
  Entry *errors;      /* error queue, oldest first */
  struct Inst *next;
} Inst;

typedef struct Link {
  unsigned type, term, timeout;
  char **devs;
  unsigned ndev;
  Inst *inst;
  char *out;
  size_t outlen, outpos;
} Link;

static pthread_mutex_t g_lock = PTHREAD_RECURSIVE_MUTEX_INITIALIZER_NP;
static Inst *g_insts;

/* ---------- small helpers ---------- */

static char *dupn(const char *s, size_t n)
{
  char *p = malloc(n + 1);
  memcpy(p, s, n);
  p[n] = 0;
  return p;
}

static char *trim(char *s)
{
  while (isspace((unsigned char)*s)) s++;
  char *e = s + strlen(s);
  while (e > s && isspace((unsigned char)e[-1])) *--e = 0;
  return s;
}

static Entry **find(Entry **list, const char *key)
{
  for (; *list; list = &(*list)->next)
    if (strcmp((*list)->key, key) == 0) return list;
  return NULL;
}

static void drop(Entry **at)
{
  Entry *e = *at;
  *at = e->next;
  free(e->key); free(e->val); free(e);
}

static void clear(Entry **list)
{
  while (*list) drop(list);
}

/* Sets key to val at the end of the list (an existing key moves to the end). */
static void put(Entry **list, const char *key, const char *val)
{
  Entry **at = find(list, key);
  if (at) drop(at);
  while (*list) list = &(*list)->next;
  Entry *e = calloc(1, sizeof *e);
  e->key = strdup(key);
  e->val = strdup(val);
  *list = e;
}

/* A module-ID header keeps its place in the route, so a key names its modules in one order. */
static void set_id(Inst *in, const char *hdr, const char *val)
{
  Entry **at = find(&in->route, hdr);
  if (!at) { put(&in->route, hdr, val); return; }
  free((*at)->val);
  (*at)->val = strdup(val);
}

static void push_error(Inst *in, const char *err)
{
  Entry **at = &in->errors;
  while (*at) at = &(*at)->next;
  *at = calloc(1, sizeof **at);
  (*at)->key = strdup(err);
  (*at)->val = strdup(err);
}

static void lib_path(char *buf, size_t size, const char *file)
{
  Dl_info info;
  const char *dir = ".";
  size_t n = 1;
  if (dladdr((void *)lib_path, &info) && info.dli_fname && strrchr(info.dli_fname, '/')) {
    dir = info.dli_fname;
    n = strrchr(dir, '/') - dir;
  }
  snprintf(buf, size, "%.*s/%s", (int)n, dir, file);
}

/* ---------- headers ---------- */

/* One header node in short form: the upper-case part of a long form ("SOURce" -> "SOUR"), or a
 * long word in one case or only capitalised ("Syst") cut by the short-form rule (4 letters, 3
 * when the 4th is a vowel), with a numeric suffix kept except the default 1. */
static void canon_node(const char *s, size_t n, char *out)
{
  size_t end = n, m, i;
  int lower = 0, upper = 0;
  while (end > 0 && isdigit((unsigned char)s[end - 1])) end--;
  for (i = 0; i < end; i++) {
    if (islower((unsigned char)s[i])) lower = 1;
    if (isupper((unsigned char)s[i])) upper = 1;
  }
  m = end;
  if (lower && upper) {
    for (m = 0; m < end && isupper((unsigned char)s[m]); m++) ;
    if (m < 3) m = end;
  }
  if (m > 4) m = strchr("AEIOU", toupper((unsigned char)s[3])) ? 3 : 4;
  for (i = 0; i < m; i++) *out++ = toupper((unsigned char)s[i]);
  if (!(n - end == 1 && s[end] == '1'))
    for (i = end; i < n; i++) *out++ = s[i];
  *out = 0;
}

/* Splits one command into its short-form header (without '?'), its query flag and its
 * arguments. A header not starting with ':' or '*' continues the path of the previous header. */
static void parse_cmd(char *cmd, char *path, char *hdr, int *query, char **args)
{
  char *sp = cmd;
  while (*sp && !isspace((unsigned char)*sp)) sp++;
  *args = trim(sp);
  if (*sp) *sp = 0;
  if (sp > cmd && sp[-1] == '?') { *query = 1; *--sp = 0; } else *query = 0;
  hdr[0] = 0;
  if (cmd[0] == '*') {
    for (char *q = cmd; *q; q++) *q = toupper((unsigned char)*q);
    snprintf(hdr, 1000, "%s", cmd);
    return;
  }
  if (cmd[0] != ':') strcpy(hdr, path);
  for (char *p = cmd; *p;) {
    if (*p == ':') { p++; continue; }
    char *e = strchr(p, ':');
    size_t n = e ? (size_t)(e - p) : strlen(p);
    char node[256];
    if (n > 200) n = 200;
    canon_node(p, n, node);
    if (n == 11 && strncasecmp(p, "NoCondCheck", n) == 0) node[0] = 0;   /* a modifier, no node */
    if (node[0] && strlen(hdr) + strlen(node) + 2 < 1000) {
      strcat(hdr, ":");
      strcat(hdr, node);
    }
    p += n;
  }
  strcpy(path, hdr);
  char *last = strrchr(path, ':');
  if (last) *last = 0;
}

static int is_id(const char *hdr)
{
  size_t n = strlen(hdr);
  return n >= 3 && strcmp(hdr + n - 3, ":ID") == 0;
}

/* The key of hdr under the first `depth` module-ID headers of the route. */
static void make_key(Inst *in, int depth, const char *hdr, char *key, size_t size)
{
  key[0] = 0;
  Entry *r = in->route;
  for (int i = 0; i < depth && r; i++, r = r->next) {
    strncat(key, r->key, size - strlen(key) - 1);
    strncat(key, " ", size - strlen(key) - 1);
    strncat(key, r->val, size - strlen(key) - 1);
    strncat(key, ";", size - strlen(key) - 1);
  }
  strncat(key, "|", size - strlen(key) - 1);
  strncat(key, hdr, size - strlen(key) - 1);
}

static int route_len(Inst *in)
{
  int n = 0;
  for (Entry *r = in->route; r; r = r->next) n++;
  return n;
}

/* A value for hdr kept under the current module, else under the modules it lies in. */
static const char *lookup(Inst *in, const char *hdr)
{
  char key[2048];
  for (int d = route_len(in); d >= 0; d--) {
    make_key(in, d, hdr, key, sizeof key);
    Entry **e = find(&in->values, key);
    if (e) return (*e)->val;
  }
  return NULL;
}

/* ---------- the instrument ---------- */

static void seed(Inst *in);

static void append(Link *l, const char *s)
{
  size_t n = strlen(s);
  l->out = realloc(l->out, l->outlen + n + 1);
  memcpy(l->out + l->outlen, s, n + 1);
  l->outlen += n;
}

/* Runs one message; replies go to l (NULL while seeding). While seeding, a non-NULL answer is
 * kept as the reply to the message's last element, a query. */
static void run(Inst *in, Link *l, const char *msg, const char *answer)
{
  char *buf = strdup(msg), *p = buf, path[1024] = "";
  int replies = 0;
  while (p) {
    /* split at ';' outside quotes */
    char *s = p;
    int quote = 0;
    for (; *p; p++) {
      if (*p == '"') quote = !quote;
      else if (*p == ';' && !quote) break;
    }
    if (*p) *p++ = 0; else p = NULL;
    char *cmd = trim(s), hdr[1024], key[2048], *args;
    int query;
    if (!*cmd) continue;
    parse_cmd(cmd, path, hdr, &query, &args);
    if (answer && !p) {                       /* seeding: "query = answer" */
      char qh[1100];
      snprintf(qh, sizeof qh, *args ? "%s %s" : "%s", hdr, args);
      make_key(in, route_len(in), qh, key, sizeof key);
      put(&in->values, key, answer);
      break;
    }
    if (!query) {
      if (strcmp(hdr, "*CLS") == 0) clear(&in->errors);
      else if (strcmp(hdr, "*RST") == 0) { if (l) { clear(&in->values); clear(&in->route); seed(in); } }
      else if (is_id(hdr)) set_id(in, hdr, args);
      else {
        make_key(in, route_len(in), hdr, key, sizeof key);
        put(&in->values, key, args);
        char *comma = strchr(args, ',');   /* "X CH,v" also answers "X? CH" with v, and */
        if (comma) {                       /* "X v,UNIT" (v a number) "X? UNIT" with v */
          char qh[1100], *end, *unit = trim(comma + 1);
          snprintf(qh, sizeof qh, "%s %.*s", hdr, (int)(comma - args), args);
          make_key(in, route_len(in), qh, key, sizeof key);
          put(&in->values, key, unit);
          strtod(args, &end);
          if (end != args && end == comma && isalpha((unsigned char)*unit)) {
            snprintf(qh, sizeof qh, "%s %s", hdr, unit);
            make_key(in, route_len(in), qh, key, sizeof key);
            *comma = 0;
            put(&in->values, key, args);
          }
        }
      }
      continue;
    }
    const char *val = NULL;
    char qh[1100];
    if (strcmp(hdr, ":SYST:ERR") == 0) {
      val = in->errors ? in->errors->val : "0,\"No error\"";
    } else if (is_id(hdr)) {
      Entry **e = find(&in->route, hdr);
      val = e ? (*e)->val : NULL;
    } else {
      snprintf(qh, sizeof qh, *args ? "%s %s" : "%s", hdr, args);
      val = lookup(in, qh);
    }
    if (!val) {
      push_error(in, "-113,\"Undefined header\"");
      continue;
    }
    if (l) {
      if (replies++) append(l, ";");
      append(l, val);
    }
    if (strcmp(hdr, ":SYST:ERR") == 0 && in->errors) drop(&in->errors);
  }
  if (l && replies) append(l, l->term == 1 ? "\r\n" : "\n");
  free(buf);
}

/* Loads the data file: each line is a message sent at power-on; a line "message = answer" also
 * stores answer as the reply to the query that ends the message. */
static void seed(Inst *in)
{
  char file[4096], line[8192];
  const char *env = getenv("REMOTE_INSTRUMENT");
  if (env && *env) snprintf(file, sizeof file, "%s", env);
  else lib_path(file, sizeof file, "Remote.instrument.txt");
  FILE *f = fopen(file, "r");
  if (!f) return;
  while (fgets(line, sizeof line, f)) {
    char *s = trim(line), *eq;
    if (!*s || *s == '#') continue;
    eq = strchr(s, '=');
    if (eq) *eq = 0;
    run(in, NULL, s, eq ? trim(eq + 1) : NULL);
    clear(&in->route);
  }
  fclose(f);
  clear(&in->errors);
}

static Inst *instrument(const char *name)
{
  for (Inst *in = g_insts; in; in = in->next)
    if (strcmp(in->name, name) == 0) return in;
  Inst *in = calloc(1, sizeof *in);
  in->name = strdup(name);
  seed(in);
  in->next = g_insts;
  g_insts = in;
  return in;
}

/* ---------- exported functions ---------- */

void *CRemote_new(unsigned type)
{
  Link *l = calloc(1, sizeof *l);
  l->type = type;
  l->timeout = 2000;
  return l;
}

static void free_devs(Link *l)
{
  for (unsigned i = 0; i < l->ndev; i++) free(l->devs[i]);
  free(l->devs);
  l->devs = NULL;
  l->ndev = 0;
}

void CRemote_delete(Link *l)
{
  if (!l) return;
  free_devs(l);
  free(l->out);
  free(l);
}

void CRemote_SetTerminator(Link *l, unsigned type) { l->term = type; }

unsigned CRemote_GetTimeout(Link *l) { return l->timeout; }

unsigned CRemote_SetTimout(Link *l, unsigned ms) { l->timeout = ms; return R_SUCCESS; }

static void add_dev(Link *l, const char *s, size_t n)
{
  char *name = dupn(s, n), *t = trim(name);
  if (*t && *t != '#') {
    l->devs = realloc(l->devs, (l->ndev + 1) * sizeof *l->devs);
    l->devs[l->ndev++] = strdup(t);
  }
  free(name);
}

unsigned CRemote_DevEnum(Link *l)
{
  pthread_mutex_lock(&g_lock);
  free_devs(l);
  const char *env = getenv("REMOTE_DEVICES");
  if (env && *env) {
    for (const char *p = env; *p;) {
      const char *e = strchr(p, ';');
      size_t n = e ? (size_t)(e - p) : strlen(p);
      add_dev(l, p, n);
      p += n + (e ? 1 : 0);
    }
  } else {
    char file[4096], line[1024];
    lib_path(file, sizeof file, "Remote.devices.txt");
    FILE *f = fopen(file, "r");
    if (f) {
      while (fgets(line, sizeof line, f)) add_dev(l, line, strlen(line));
      fclose(f);
    }
  }
  pthread_mutex_unlock(&g_lock);
  return R_SUCCESS;
}

unsigned CRemote_GetDevCount(Link *l, unsigned *count)
{
  *count = l->ndev;
  return R_SUCCESS;
}

unsigned CRemote_GetDevName(Link *l, unsigned index, char *buf, unsigned size)
{
  if (!l->devs) CRemote_DevEnum(l);
  if (index >= l->ndev || size == 0) return R_ERR_PARAM;
  snprintf(buf, size, "%s", l->devs[index]);
  return R_SUCCESS;
}

unsigned CRemote_ConnectName(Link *l, const char *name)
{
  CRemote_DevEnum(l);
  for (unsigned i = 0; i < l->ndev; i++)
    if (strcmp(l->devs[i], name) == 0) {
      pthread_mutex_lock(&g_lock);
      l->inst = instrument(name);
      l->outlen = l->outpos = 0;
      pthread_mutex_unlock(&g_lock);
      return R_SUCCESS;
    }
  return R_ERR_NO_DEVICE;
}

unsigned CRemote_ConnectIndex(Link *l, unsigned index)
{
  CRemote_DevEnum(l);
  if (index >= l->ndev) return R_ERR_NO_DEVICE;
  char *name = strdup(l->devs[index]);
  unsigned ret = CRemote_ConnectName(l, name);
  free(name);
  return ret;
}

unsigned CRemote_Disconnect(Link *l)
{
  l->inst = NULL;
  l->outlen = l->outpos = 0;
  return R_SUCCESS;
}

unsigned CRemote_Send(Link *l, const char *buf, unsigned count)
{
  if (!l->inst) return R_ERR_NO_DEVICE;
  char *msg = dupn(buf, count);
  pthread_mutex_lock(&g_lock);
  l->outlen = l->outpos = 0;                 /* an unread reply is dropped by a new message */
  run(l->inst, l, msg, NULL);
  pthread_mutex_unlock(&g_lock);
  free(msg);
  return R_SUCCESS;
}

unsigned CRemote_FwdSend(Link *l, const char *buf, unsigned count)
{
  return CRemote_Send(l, buf, count);
}

/* Nothing to read: wait a little (not the whole timeout; the caller polls) and say so. */
static unsigned nothing(Link *l)
{
  usleep((l->timeout < 5 ? l->timeout : 5) * 1000);
  return l->inst ? R_ERR_RECEIVE : R_ERR_NO_DEVICE;
}

/* Reads the whole reply; a reply longer than the buffer is cut. */
unsigned CRemote_Receive(Link *l, char *buf, unsigned count)
{
  if (!l->inst || l->outpos >= l->outlen || count == 0) return nothing(l);
  size_t n = l->outlen - l->outpos;
  if (n > count - 1) n = count - 1;
  memcpy(buf, l->out + l->outpos, n);
  buf[n] = 0;
  l->outlen = l->outpos = 0;
  return R_SUCCESS;
}

/* Reads the reply in pieces: a full buffer returns 1 and the rest stays for the next call. */
unsigned CRemote_FwdReceive(Link *l, char *buf, unsigned count, unsigned *ret)
{
  *ret = 0;
  if (!l->inst || l->outpos >= l->outlen || count == 0) return nothing(l);
  size_t n = l->outlen - l->outpos;
  if (n > count) n = count;
  memcpy(buf, l->out + l->outpos, n);
  l->outpos += n;
  *ret = (unsigned)n;
  if (l->outpos < l->outlen) return R_SUCCESS_MAXCNT;
  l->outlen = l->outpos = 0;
  return R_SUCCESS;
}

/* The stand-in never requests service. */
unsigned CRemote_WaitSRQ(Link *l)
{
  usleep(l->timeout * 1000);
  return R_ERR_TIMEOUT;
}

unsigned CRemote_DevClear(Link *l)
{
  l->outlen = l->outpos = 0;
  return l->inst ? R_SUCCESS : R_ERR_NO_DEVICE;
}
