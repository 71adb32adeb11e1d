/* Stand-in (not the real Windows library) for the two user32.dll calls that SceneChangeEOnTouch
 * makes. There is no desktop window here: GetForegroundWindow gives a fixed handle, and ShowWindow
 * prints the command it was given (6 minimise, 9 restore) for the host to see and reports success. */
#include <stdio.h>

void *GetForegroundWindow(void)
{
    return (void *)1;
}

int ShowWindow(void *window, int command)
{
    printf("ShowWindow(%p, %d)\n", window, command);
    fflush(stdout);
    return 1;
}
