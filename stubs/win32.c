/* Stand-in for Windows' gdi32 and user32: each call prints what it was told. */
#include <stdio.h>

int AddFontResource(const char *fileName)
{
    char path[4096], *c;
    snprintf(path, sizeof path, "%s", fileName);
    for (c = path; *c; c++)
        if (*c == '\\') *c = '/';
    FILE *file = fopen(path, "rb");
    int result = file != NULL;
    if (file) fclose(file);
    printf("AddFontResource(\"%s\") = %d\n", fileName, result);
    fflush(stdout);
    return result;
}

int SendMessage(void *hWnd, unsigned int wMsg, void *wParam, void *lParam)
{
    printf("SendMessage(%p, 0x%x, %p, %p) = 0\n", hWnd, wMsg, wParam, lParam);
    fflush(stdout);
    return 0;
}
