/*
 * Stand-in for Windows' Comdlg32 (GetOpenFileName, GetSaveFileName), which these machines lack.
 * It is not a file dialog: it prints the dialog's title and the first filter description on
 * standard error and reads the chosen path, one line, from standard input. An empty line or
 * end of input is Cancel. Where COMDLG32_FILE is set, its value is the answer and nothing is
 * asked. Built by src/drabedor.csproj as libcomdlg32.so and mapped in src/App.config.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

/* CommonDialog.OpenFileName as Mono marshals it: ints, pointer-sized handles and UTF-8 string
   pointers. */
typedef struct {
    int lStructSize;
    void *hwndOwner;
    void *hInstance;
    const char *lpstrFilter;
    const char *lpstrCustomFilter;
    int nMaxCustomFilter;
    int nFilterIndex;
    char *lpstrFile;
    int nMaxFile;
    char *lpstrFileTitle;
    int nMaxFileTitle;
    const char *lpstrInitialDir;
    const char *lpstrTitle;
    int flags;
    short nFileOffset;
    short nFileExtension;
    const char *lpstrdefext;
    long lCustData;
    void *lpfnHook;
    const char *lpTemplateName;
} OPENFILENAME;

static int ask(OPENFILENAME *ofn)
{
    char line[4096];
    const char *answer = getenv("COMDLG32_FILE");
    size_t len;

    /* As the real call does, a caller whose lStructSize is not this layout's size is refused. */
    if (ofn == NULL || ofn->lStructSize != (int)sizeof *ofn || ofn->lpstrFile == NULL || ofn->nMaxFile < 1)
        return 0;
    if (answer == NULL) {
        fprintf(stderr, "%s\n", ofn->lpstrTitle != NULL ? ofn->lpstrTitle : "");
        /* The filter is pairs of description and pattern split by NUL; Mono passes it only up
           to its first NUL, so the first description is all that arrives. */
        if (ofn->lpstrFilter != NULL)
            fprintf(stderr, "  %s\n", ofn->lpstrFilter);
        fprintf(stderr, "path (empty line cancels): ");
        fflush(stderr);
        if (fgets(line, sizeof line, stdin) == NULL)
            return 0;
        line[strcspn(line, "\r\n")] = '\0';
        answer = line;
    }
    len = strlen(answer);
    if (len == 0)
        return 0;
    if (len > (size_t)ofn->nMaxFile - 1)
        len = (size_t)ofn->nMaxFile - 1;
    memcpy(ofn->lpstrFile, answer, len);
    ofn->lpstrFile[len] = '\0';
    return 1;
}

int GetOpenFileName(OPENFILENAME *ofn)
{
    return ask(ofn);
}

int GetSaveFileName(OPENFILENAME *ofn)
{
    return ask(ofn);
}
