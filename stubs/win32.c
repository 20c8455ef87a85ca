/* Stand-in for Windows' gdi32 and user32: each call prints what it was told. */
#include <stdio.h>

int AddFontResource(const char *fileName)
{
    printf("AddFontResource(\"%s\") = 1\n", fileName);
    fflush(stdout);
    return 1;
}

int SendMessage(void *hWnd, unsigned int wMsg, void *wParam, void *lParam)
{
    printf("SendMessage(%p, 0x%x, %p, %p) = 0\n", hWnd, wMsg, wParam, lParam);
    fflush(stdout);
    return 0;
}
