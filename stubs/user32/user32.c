/* Stand-in (not the real Windows library) for the user32.dll calls that SceneChangeEOnTouch makes.
 * There is no desktop here: a window is a small number, 1 being the game's, which starts in front.
 * SetForegroundWindow brings another to the front (as an application opening a file does),
 * ShowWindow minimises (6) or restores (9) one and prints the command for the host to see, and
 * IsIconic tells whether one is minimised. */
#include <stdio.h>

static long foreground = 1;
static char minimised[16];

void *GetForegroundWindow(void)
{
    return (void *)foreground;
}

int SetForegroundWindow(void *window)
{
    foreground = (long)window;
    return 1;
}

int ShowWindow(void *window, int command)
{
    printf("ShowWindow(%p, %d)\n", window, command);
    fflush(stdout);
    if (command == 6 || command == 9)
        minimised[(long)window % 16] = command == 6;
    return 1;
}

int IsIconic(void *window)
{
    return minimised[(long)window % 16];
}
