/*
 * Stands in for the parts of the Windows DLLs kernel32 and user32 that the program calls through
 * DllImport (Mono has neither DLL). Servo/App.config maps them here with <dllmap>:
 *   kernel32: GetPrivateProfileString, WritePrivateProfileString, GetPrivateProfileSection
 *             (ServoConfig.cs; ANSI strings, which Mono passes as UTF-8)
 *   user32:   GetFocus (ParameterForm.cs)
 * The profile functions read and write INI files as Windows does: section and key names are
 * matched without regard to case, blanks around names and values are dropped, a value in matching
 * quotes loses them, lines starting with ';' are comments. Writing creates the file, the section and
 * the key as needed and replaces an existing value in place.
 * Build: gcc -shared -fPIC -o libwinapi.so winapi.c
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

typedef struct
{
    char *text;      /* whole file, NUL terminated */
    size_t length;
} IniFile;

/* Reads the whole file; a missing file reads as empty. */
static void ini_load(const char *path, IniFile *ini)
{
    FILE *f = fopen(path, "rb");
    ini->text = NULL;
    ini->length = 0;
    if (f)
    {
        fseek(f, 0, SEEK_END);
        long size = ftell(f);
        fseek(f, 0, SEEK_SET);
        ini->text = malloc(size + 1);
        ini->length = fread(ini->text, 1, size, f);
        fclose(f);
    }
    else
    {
        ini->text = malloc(1);
    }
    ini->text[ini->length] = '\0';
}

/* Start and end (exclusive) of the line that begins at pos, without its line break. */
static size_t line_end(const IniFile *ini, size_t pos)
{
    while (pos < ini->length && ini->text[pos] != '\n' && ini->text[pos] != '\r')
        pos++;
    return pos;
}

static size_t next_line(const IniFile *ini, size_t pos)
{
    pos = line_end(ini, pos);
    if (pos < ini->length && ini->text[pos] == '\r')
        pos++;
    if (pos < ini->length && ini->text[pos] == '\n')
        pos++;
    return pos;
}

/* Trims blanks from both ends of [*start, *end). */
static void trim(const char *text, size_t *start, size_t *end)
{
    while (*start < *end && isspace((unsigned char)text[*start]))
        (*start)++;
    while (*end > *start && isspace((unsigned char)text[*end - 1]))
        (*end)--;
}

static int same_name(const char *text, size_t start, size_t end, const char *name)
{
    size_t len = strlen(name);
    while (len > 0 && isspace((unsigned char)*name))
    {
        name++;
        len--;
    }
    while (len > 0 && isspace((unsigned char)name[len - 1]))
        len--;
    return end - start == len && strncasecmp(text + start, name, len) == 0;
}

/* If the line at pos is a section header "[name]", stores the trimmed name span and returns 1. */
static int section_header(const IniFile *ini, size_t pos, size_t *name_start, size_t *name_end)
{
    size_t start = pos, end = line_end(ini, pos);
    trim(ini->text, &start, &end);
    if (start == end || ini->text[start] != '[')
        return 0;
    const char *close = memchr(ini->text + start, ']', end - start);
    if (!close)
        return 0;
    *name_start = start + 1;
    *name_end = close - ini->text;
    trim(ini->text, name_start, name_end);
    return 1;
}

/* Position of the first line after the header of the named section, or -1. */
static long find_section(const IniFile *ini, const char *section)
{
    size_t pos = 0, ns, ne;
    while (pos < ini->length)
    {
        if (section_header(ini, pos, &ns, &ne) && same_name(ini->text, ns, ne, section))
            return (long)next_line(ini, pos);
        pos = next_line(ini, pos);
    }
    return -1;
}

/*
 * Looks for key in the section body starting at pos. Returns the start of its line or -1, and
 * sets *body_end to the end of the section's last non-blank line (where a new key goes).
 */
static long find_key(const IniFile *ini, size_t pos, const char *key, size_t *value_start,
                     size_t *value_end, size_t *body_end)
{
    size_t ns, ne;
    *body_end = pos;
    while (pos < ini->length && !section_header(ini, pos, &ns, &ne))
    {
        size_t start = pos, end = line_end(ini, pos);
        trim(ini->text, &start, &end);
        if (start < end)
            *body_end = next_line(ini, pos);
        const char *eq = memchr(ini->text + start, '=', end - start);
        if (start < end && ini->text[start] != ';' && eq)
        {
            size_t key_end = eq - ini->text;
            trim(ini->text, &start, &key_end);
            if (same_name(ini->text, start, key_end, key))
            {
                *value_start = eq - ini->text + 1;
                *value_end = end;
                trim(ini->text, value_start, value_end);
                return (long)pos;
            }
        }
        pos = next_line(ini, pos);
    }
    return -1;
}

/* Copies at most size - 1 bytes and the terminator; returns the number of bytes copied. */
static unsigned int copy_out(char *buffer, unsigned int size, const char *text, size_t length)
{
    if (size == 0)
        return 0;
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, text, length);
    buffer[length] = '\0';
    return (unsigned int)length;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer,
                            int size, const char *path)
{
    IniFile ini;
    size_t vs, ve, body_end;
    unsigned int copied;
    ini_load(path, &ini);
    long body = find_section(&ini, section);
    if (body >= 0 && find_key(&ini, body, key, &vs, &ve, &body_end) >= 0)
    {
        char quote = ini.text[vs];
        if (ve - vs >= 2 && (quote == '"' || quote == '\'') && ini.text[ve - 1] == quote)
        {
            vs++;
            ve--;
        }
        copied = copy_out(buffer, size, ini.text + vs, ve - vs);
    }
    else
    {
        /* The default loses its trailing blanks, as on Windows. */
        size_t len = def ? strlen(def) : 0;
        while (len > 0 && isspace((unsigned char)def[len - 1]))
            len--;
        copied = copy_out(buffer, size, def ? def : "", len);
    }
    free(ini.text);
    return (int)copied;
}

/* Returns nonzero on success (a 32-bit BOOL, as on Windows). */
int WritePrivateProfileString(const char *section, const char *key, const char *value,
                               const char *path)
{
    IniFile ini;
    size_t vs, ve, body_end, cut_start, cut_end;
    char *insert;
    ini_load(path, &ini);
    /* New lines follow the file's own line breaks; a new file gets Windows ones. */
    const char *nl = (ini.length == 0 || strstr(ini.text, "\r\n")) ? "\r\n" : "\n";
    size_t nl_len = strlen(nl);
    size_t extra = strlen(section) + strlen(key) + strlen(value) + 4 + 3 * nl_len + 1;
    insert = malloc(extra);

    long body = find_section(&ini, section);
    long line = body >= 0 ? find_key(&ini, body, key, &vs, &ve, &body_end) : -1;
    if (line >= 0)
    {
        /* Replace the whole key line, keeping its line break. */
        cut_start = (size_t)line;
        cut_end = line_end(&ini, cut_start);
        snprintf(insert, extra, "%s=%s", key, value);
    }
    else if (body >= 0)
    {
        /* Add the key after the section's last non-blank line. */
        cut_start = cut_end = body_end;
        int broken = cut_start > 0 && ini.text[cut_start - 1] != '\n' && ini.text[cut_start - 1] != '\r';
        snprintf(insert, extra, "%s%s=%s%s", broken ? nl : "", key, value, nl);
    }
    else
    {
        /* Append the section at the end of the file. */
        cut_start = cut_end = ini.length;
        int broken = ini.length > 0 && ini.text[ini.length - 1] != '\n';
        snprintf(insert, extra, "%s[%s]%s%s=%s%s", broken ? nl : "", section, nl, key, value, nl);
    }

    FILE *f = fopen(path, "wb");
    int ok = 0;
    if (f)
    {
        ok = fwrite(ini.text, 1, cut_start, f) == cut_start
             && fwrite(insert, 1, strlen(insert), f) == strlen(insert)
             && fwrite(ini.text + cut_end, 1, ini.length - cut_end, f) == ini.length - cut_end;
        ok = (fclose(f) == 0) && ok;
    }
    free(insert);
    free(ini.text);
    return ok;
}

/*
 * Copies the section's "key=value" lines into buffer, each ended by NUL and the list by a second
 * NUL. Returns the number of bytes copied without the final NUL (size - 2 when cut short).
 */
unsigned int GetPrivateProfileSection(const char *section, char *buffer, unsigned int size,
                                      const char *path)
{
    IniFile ini;
    size_t used = 0, ns, ne;
    if (size < 2)
        return 0;
    ini_load(path, &ini);
    long body = find_section(&ini, section);
    size_t pos = body >= 0 ? (size_t)body : ini.length;
    while (pos < ini.length && !section_header(&ini, pos, &ns, &ne))
    {
        size_t start = pos, end = line_end(&ini, pos);
        trim(ini.text, &start, &end);
        if (start < end && ini.text[start] != ';')
        {
            size_t len = end - start;
            if (used + len + 2 > size)
            {
                /* Cut short: keep what fits and end the list. */
                len = size - 2 - used;
                memcpy(buffer + used, ini.text + start, len);
                buffer[size - 2] = '\0';
                buffer[size - 1] = '\0';
                free(ini.text);
                return size - 2;
            }
            memcpy(buffer + used, ini.text + start, len);
            used += len;
            buffer[used++] = '\0';
        }
        pos = next_line(&ini, pos);
    }
    buffer[used] = '\0';
    free(ini.text);
    return used;
}

/*
 * user32 GetFocus: the handle of the control that has the keyboard focus. Under Mono that is the
 * focus window kept by Windows Forms' own window system driver, which Control.FromChildHandle
 * understands; it is asked through Mono's embedding API (exported by the mono executable).
 * Returns 0 when no control has the focus.
 */
typedef struct _MonoImage MonoImage;
typedef struct _MonoClass MonoClass;
typedef struct _MonoMethod MonoMethod;
typedef struct _MonoObject MonoObject;
extern MonoImage *mono_image_loaded(const char *name);
extern MonoClass *mono_class_from_name(MonoImage *image, const char *name_space, const char *name);
extern MonoMethod *mono_class_get_method_from_name(MonoClass *klass, const char *name, int param_count);
extern MonoObject *mono_runtime_invoke(MonoMethod *method, void *obj, void **params, MonoObject **exc);
extern void *mono_object_unbox(MonoObject *obj);

void *GetFocus(void)
{
    static MonoMethod *get_focus;
    if (!get_focus)
    {
        MonoImage *image = mono_image_loaded("System.Windows.Forms");
        MonoClass *xplat = mono_class_from_name(image, "System.Windows.Forms", "XplatUI");
        get_focus = mono_class_get_method_from_name(xplat, "GetFocus", 0);
    }
    MonoObject *exc = NULL;
    MonoObject *handle = mono_runtime_invoke(get_focus, NULL, NULL, &exc);
    return exc || !handle ? NULL : *(void **)mono_object_unbox(handle);
}
