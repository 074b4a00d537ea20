/* Stand-in for Windows' kernel32 off Windows: only the two INI calls that NameAID's Module1 declares,
   GetPrivateProfileStringA and WritePrivateProfileStringA, reading and writing real INI files.
   Section and key names match whatever their case, as on Windows. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* Where a key stands in a file: its line, or else the end of its section's last line (NULL when there is no such section). */
struct place
{
    const char *line;
    const char *value;
    const char *end;
    const char *section_end;
};

static char *read_file(const char *name)
{
    FILE *file = fopen(name, "rb");
    char *text;
    long size;
    if (file == NULL)
    {
        return calloc(1, 1);
    }
    fseek(file, 0, SEEK_END);
    size = ftell(file);
    rewind(file);
    text = calloc(size + 1, 1);
    size = fread(text, 1, size, file);
    fclose(file);
    return text;
}

/* Trims the blanks around text[0..*length) and gives where it then starts. */
static const char *trim(const char *text, size_t *length)
{
    while (*length > 0 && (*text == ' ' || *text == '\t'))
    {
        text++;
        (*length)--;
    }
    while (*length > 0 && (text[*length - 1] == ' ' || text[*length - 1] == '\t'))
    {
        (*length)--;
    }
    return text;
}

static int same(const char *text, size_t length, const char *name)
{
    text = trim(text, &length);
    return length == strlen(name) && strncasecmp(text, name, length) == 0;
}

static struct place find(const char *text, const char *section, const char *key)
{
    struct place place = { NULL, NULL, NULL, NULL };
    int in_section = 0;
    const char *line = text;
    while (*line != '\0')
    {
        const char *end = line + strcspn(line, "\r\n");
        const char *next = end + (*end == '\r');
        const char *start = line + strspn(line, " \t");
        const char *equals = memchr(start, '=', end - start);
        next += *next == '\n';
        if (*start == '[')
        {
            const char *close = memchr(start, ']', end - start);
            if (in_section)
            {
                return place;
            }
            in_section = close != NULL && same(start + 1, close - start - 1, section);
        }
        else if (in_section && equals != NULL && same(start, equals - start, key))
        {
            place.line = line;
            place.value = equals + 1;
            place.end = end;
            return place;
        }
        if (in_section && start != end)
        {
            place.section_end = next;
        }
        line = next;
    }
    return place;
}

long GetPrivateProfileStringA(const char *section, const char *key, const char *fallback, char *returned, int size, const char *file_name)
{
    char *text = read_file(file_name);
    struct place place = find(text, section, key);
    size_t length = place.line != NULL ? (size_t)(place.end - place.value) : strlen(fallback);
    const char *value = trim(place.line != NULL ? place.value : fallback, &length);
    if (length > (size_t)size - 1)
    {
        length = size - 1;
    }
    memcpy(returned, value, length);
    returned[length] = '\0';
    free(text);
    return length;
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file_name)
{
    char *text = read_file(file_name);
    struct place place = find(text, section, key);
    const char *at = place.line != NULL ? place.line : place.section_end != NULL ? place.section_end : text + strlen(text);
    FILE *file = fopen(file_name, "wb");
    if (file == NULL)
    {
        free(text);
        return 0;
    }
    fwrite(text, 1, at - text, file);
    if (at > text && at[-1] != '\n')
    {
        fputs("\r\n", file);
    }
    if (place.line == NULL && place.section_end == NULL)
    {
        fprintf(file, "[%s]\r\n", section);
    }
    fprintf(file, place.line != NULL ? "%s=%s" : "%s=%s\r\n", key, value);
    fputs(place.line != NULL ? place.end : at, file);
    fclose(file);
    free(text);
    return 1;
}
