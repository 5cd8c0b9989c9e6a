/* Stand-in for the two kernel32 functions that IniFiles/IniFile.cs calls through
   DllImport("kernel32"), which Linux lacks. Built into libkernel32.so beside the assemblies.
   Works on a plain INI text file of [section] headers and key=value lines. */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

struct hit
{
    long key_start, key_end; /* the key's line, or -1 */
    long section_end;        /* just after the section's last non-empty line, or -1 */
    const char *value;
    size_t value_len;
};

static char *read_file(const char *path, long *len)
{
    FILE *f = fopen(path, "rb");
    char *buf;
    *len = 0;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END);
    *len = ftell(f);
    fseek(f, 0, SEEK_SET);
    buf = malloc(*len + 1);
    if (buf) *len = (long)fread(buf, 1, *len, f);
    fclose(f);
    return buf;
}

static const char *trim(const char *s, size_t *n)
{
    while (*n && isspace((unsigned char)*s)) { s++; (*n)--; }
    while (*n && isspace((unsigned char)s[*n - 1])) (*n)--;
    return s;
}

static int same(const char *s, size_t n, const char *name)
{
    return strlen(name) == n && strncasecmp(s, name, n) == 0;
}

static void find(const char *buf, long len, const char *section, const char *key, struct hit *h)
{
    long pos = 0;
    int inside = 0;
    h->key_start = h->key_end = h->section_end = -1;
    while (pos < len)
    {
        const char *line = buf + pos;
        const char *nl = memchr(line, '\n', len - pos);
        size_t n = nl ? (size_t)(nl - line) : (size_t)(len - pos);
        long end = pos + n + (nl ? 1 : 0);
        const char *t = trim(line, &n);
        if (n && t[0] == '[')
        {
            const char *close = memchr(t, ']', n);
            size_t sn = close ? (size_t)(close - t - 1) : n - 1;
            const char *s = trim(t + 1, &sn);
            inside = same(s, sn, section);
            if (inside) h->section_end = end;
        }
        else if (inside && n)
        {
            const char *eq = memchr(t, '=', n);
            h->section_end = end;
            if (eq && h->key_start < 0)
            {
                size_t kn = eq - t, vn = n - kn - 1;
                const char *k = trim(t, &kn);
                if (same(k, kn, key))
                {
                    h->key_start = pos;
                    h->key_end = end;
                    h->value = trim(eq + 1, &vn);
                    h->value_len = vn;
                }
            }
        }
        pos = end;
    }
}

/* Copies the value, or def when the file, section or key is missing, and returns its length. */
int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *path)
{
    long len;
    char *buf = read_file(path, &len);
    const char *v = def ? def : "";
    size_t vn = strlen(v);
    struct hit h;
    if (buf)
    {
        find(buf, len, section, key, &h);
        if (h.key_start >= 0) { v = h.value; vn = h.value_len; }
    }
    if (size <= 0) vn = 0;
    else
    {
        if (vn > (size_t)size - 1) vn = size - 1;
        memcpy(ret, v, vn);
        ret[vn] = '\0';
    }
    free(buf);
    return (int)vn;
}

static void put(FILE *f, const char *s, long n) { if (n > 0) fwrite(s, 1, n, f); }

static void put_line_break(FILE *f, const char *buf, long at)
{
    if (at > 0 && buf[at - 1] != '\n') fputc('\n', f);
}

/* Sets key=val in the section, creating the file, the section or the key as needed. */
long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *path)
{
    long len;
    char *buf = read_file(path, &len);
    struct hit h = { -1, -1, -1, NULL, 0 };
    FILE *f;
    if (buf) find(buf, len, section, key, &h);
    f = fopen(path, "wb");
    if (!f) { free(buf); return 0; }
    if (h.key_start >= 0)
    {
        put(f, buf, h.key_start);
        fprintf(f, "%s=%s\n", key, val ? val : "");
        put(f, buf + h.key_end, len - h.key_end);
    }
    else if (h.section_end >= 0)
    {
        put(f, buf, h.section_end);
        put_line_break(f, buf, h.section_end);
        fprintf(f, "%s=%s\n", key, val ? val : "");
        put(f, buf + h.section_end, len - h.section_end);
    }
    else
    {
        put(f, buf, len);
        put_line_break(f, buf, len);
        fprintf(f, "[%s]\n%s=%s\n", section, key, val ? val : "");
    }
    fclose(f);
    free(buf);
    return 1;
}
