/*
 * Stand-in for the few KERNEL32.DLL functions the parts import, built as libkernel32.so and
 * reached through the <dllmap> of each importing assembly's .dll.config:
 * - GetPrivateProfileString[A], GetPrivateProfileInt, WritePrivateProfileString on real INI files
 *   (sections and keys compared without case, '\' in paths read as '/'; strings arrive as UTF-8,
 *   the way Mono marshals the imports' default ANSI strings);
 * - LoadLibrary, GetProcAddress, FreeLibrary answered by dlopen, dlsym and dlclose.
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct { char **lines; int count; } Ini;

static char *unix_path(const char *path)
{
  char *p = strdup(path ? path : "");
  for (char *q = p; *q; q++) if (*q == '\\') *q = '/';
  return p;
}

static void ini_load(Ini *ini, const char *path)
{
  char *file = unix_path(path), buf[8192];
  ini->lines = NULL;
  ini->count = 0;
  FILE *f = fopen(file, "r");
  free(file);
  if (!f) return;
  while (fgets(buf, sizeof buf, f)) {
    buf[strcspn(buf, "\r\n")] = 0;
    ini->lines = realloc(ini->lines, (ini->count + 1) * sizeof *ini->lines);
    ini->lines[ini->count++] = strdup(buf);
  }
  fclose(f);
}

static void ini_free(Ini *ini)
{
  for (int i = 0; i < ini->count; i++) free(ini->lines[i]);
  free(ini->lines);
}

/* Copies the trimmed text s[0..n) into out (size bytes). */
static void trimmed(const char *s, size_t n, char *out, size_t size)
{
  while (n && isspace((unsigned char)*s)) { s++; n--; }
  while (n && isspace((unsigned char)s[n - 1])) n--;
  if (n > size - 1) n = size - 1;
  memcpy(out, s, n);
  out[n] = 0;
}

/* Line index of "[section]", or -1. */
static int find_section(Ini *ini, const char *section)
{
  char name[1024];
  for (int i = 0; i < ini->count; i++) {
    const char *l = ini->lines[i] + strspn(ini->lines[i], " \t");
    const char *e = strchr(l, ']');
    if (*l != '[' || !e) continue;
    trimmed(l + 1, e - l - 1, name, sizeof name);
    if (strcasecmp(name, section) == 0) return i;
  }
  return -1;
}

static int is_section(const char *line)
{
  return line[strspn(line, " \t")] == '[';
}

/* Line index of "key=value" inside the section starting at line s, or -1. */
static int find_key(Ini *ini, int s, const char *key)
{
  char name[1024];
  for (int i = s + 1; i < ini->count && !is_section(ini->lines[i]); i++) {
    const char *eq = strchr(ini->lines[i], '=');
    if (!eq || ini->lines[i][0] == ';') continue;
    trimmed(ini->lines[i], eq - ini->lines[i], name, sizeof name);
    if (strcasecmp(name, key) == 0) return i;
  }
  return -1;
}

/* The value of section/key, or NULL; a value in matching quotes loses them. */
static char *ini_get(const char *section, const char *key, const char *path)
{
  Ini ini;
  char *val = NULL;
  ini_load(&ini, path);
  int s = section ? find_section(&ini, section) : -1;
  int k = (s >= 0 && key) ? find_key(&ini, s, key) : -1;
  if (k >= 0) {
    const char *v = strchr(ini.lines[k], '=') + 1;
    size_t n = strlen(v);
    val = malloc(n + 1);
    trimmed(v, n, val, n + 1);
    n = strlen(val);
    if (n >= 2 && (val[0] == '"' || val[0] == '\'') && val[n - 1] == val[0]) {
      memmove(val, val + 1, n - 2);
      val[n - 2] = 0;
    }
  }
  ini_free(&ini);
  return val;
}

unsigned GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                                  char *buf, unsigned size, const char *path)
{
  if (!buf || size == 0) return 0;
  char *val = ini_get(section, key, path);
  const char *src = val ? val : (def ? def : "");
  size_t n = strlen(src);
  if (!val) while (n && src[n - 1] == ' ') n--;
  if (n > size - 1) n = size - 1;
  memcpy(buf, src, n);
  buf[n] = 0;
  free(val);
  return (unsigned)n;
}

unsigned GetPrivateProfileString(const char *section, const char *key, const char *def,
                                 char *buf, unsigned size, const char *path)
{
  return GetPrivateProfileStringA(section, key, def, buf, size, path);
}

unsigned GetPrivateProfileInt(const char *section, const char *key, int def, const char *path)
{
  char *val = ini_get(section, key, path), *end;
  unsigned ret = (unsigned)def;
  if (val) {
    long v = strtol(val, &end, 10);
    if (end != val) ret = (unsigned)v;
    free(val);
  }
  return ret;
}

/* Sets section/key to value; a NULL value removes the key, a NULL key the whole section. */
unsigned WritePrivateProfileString(const char *section, const char *key, const char *value,
                                   const char *path)
{
  if (!section) return 0;
  Ini ini;
  ini_load(&ini, path);
  ini.lines = realloc(ini.lines, (ini.count + 2) * sizeof *ini.lines);
  int s = find_section(&ini, section);
  if (s < 0 && key && value) {
    size_t n = strlen(section) + 3;
    ini.lines[ini.count] = malloc(n);
    snprintf(ini.lines[ini.count], n, "[%s]", section);
    s = ini.count++;
  }
  if (s >= 0) {
    int end = s + 1;
    while (end < ini.count && !is_section(ini.lines[end])) end++;
    int k = key ? find_key(&ini, s, key) : -1;
    int from = -1, to = -1;                       /* lines to remove */
    if (!key) { from = s; to = end; }
    else if (k >= 0 && !value) { from = k; to = k + 1; }
    else if (value) {
      size_t n = strlen(key) + strlen(value) + 2;
      char *line = malloc(n);
      snprintf(line, n, "%s=%s", key, value);
      if (k >= 0) { free(ini.lines[k]); ini.lines[k] = line; }
      else {
        while (end > s + 1 && ini.lines[end - 1][strspn(ini.lines[end - 1], " \t")] == 0) end--;
        memmove(ini.lines + end + 1, ini.lines + end, (ini.count - end) * sizeof *ini.lines);
        ini.lines[end] = line;
        ini.count++;
      }
    }
    if (from >= 0) {
      for (int i = from; i < to; i++) free(ini.lines[i]);
      memmove(ini.lines + from, ini.lines + to, (ini.count - to) * sizeof *ini.lines);
      ini.count -= to - from;
    }
  }
  char *file = unix_path(path);
  FILE *f = fopen(file, "w");
  free(file);
  if (f) {
    for (int i = 0; i < ini.count; i++) fprintf(f, "%s\r\n", ini.lines[i]);
    fclose(f);
  }
  ini_free(&ini);
  return f ? 1 : 0;
}

/* A library by its name, else "name.dll" as "libname.so" beside the usual places. */
void *LoadLibrary(const char *name)
{
  void *h = dlopen(name, RTLD_NOW);
  if (!h && name) {
    char so[4096];
    size_t n = strlen(name);
    if (n > 4 && strcasecmp(name + n - 4, ".dll") == 0) n -= 4;
    snprintf(so, sizeof so, "lib%.*s.so", (int)n, name);
    h = dlopen(so, RTLD_NOW);
  }
  return h;
}

void *GetProcAddress(void *module, const char *name)
{
  return module ? dlsym(module, name) : NULL;
}

int FreeLibrary(void *module)
{
  return module && dlclose(module) == 0;
}
