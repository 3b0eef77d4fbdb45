/* Stand-in for Windows' user32.dll: these machines have no Windows desktop.
   GetActiveWindow gives a non-zero handle; ShowWindow prints its command and returns true. */
#include <stdio.h>

void *GetActiveWindow(void)
{
    return (void *)1;
}

int ShowWindow(void *hwnd, int nCmdShow)
{
    printf("ShowWindow %d\n", nCmdShow);
    fflush(stdout);
    return 1;
}
