/*
 * Stand-in for Windows' KERNEL32 GetPrivateProfileString, which these machines lack: it reads one
 * value from an INI file. Only what IniFileHandler.GetKeyString needs: a backslash in the path is
 * taken as '/', section and key names are compared without case, spaces around '=' are ignored,
 * and a missing file, section or key gives lpDefault. Strings arrive as UTF-8. Built by
 * src/drabedor.csproj as libkernel32.so and mapped in src/App.config.
 */
#include <stdio.h>
#include <string.h>
#include <strings.h>

/* Cuts spaces, tabs and line ends from both sides of s, in place. */
static char *trim(char *s)
{
    char *end;

    while (*s == ' ' || *s == '\t')
        s++;
    end = s + strlen(s);
    while (end > s && strchr(" \t\r\n", end[-1]) != NULL)
        *--end = '\0';
    return s;
}

unsigned int GetPrivateProfileString(const char *lpAppName, const char *lpKeyName,
    const char *lpDefault, char *lpReturnedString, unsigned int nSize, const char *lpFileName)
{
    char path[4096];
    char line[4096];
    const char *value = lpDefault != NULL ? lpDefault : "";
    char *s, *eq;
    int inSection = 0;
    size_t len;
    FILE *file;

    if (lpReturnedString == NULL || nSize == 0)
        return 0;
    snprintf(path, sizeof path, "%s", lpFileName != NULL ? lpFileName : "");
    for (s = path; *s != '\0'; s++)
        if (*s == '\\')
            *s = '/';

    file = fopen(path, "r");
    if (file != NULL && lpAppName != NULL && lpKeyName != NULL) {
        while (fgets(line, sizeof line, file) != NULL) {
            s = trim(line);
            if (*s == '[') {
                eq = strchr(s, ']');
                if (eq != NULL)
                    *eq = '\0';
                inSection = strcasecmp(trim(s + 1), lpAppName) == 0;
            } else if (inSection && (eq = strchr(s, '=')) != NULL) {
                *eq = '\0';
                if (strcasecmp(trim(s), lpKeyName) == 0) {
                    value = trim(eq + 1);
                    break;
                }
            }
        }
    }

    len = strlen(value);
    if (len > nSize - 1)
        len = nSize - 1;
    memmove(lpReturnedString, value, len);
    lpReturnedString[len] = '\0';
    if (file != NULL)
        fclose(file);
    return (unsigned int)len;
}
