/* Stand-in for Windows' user32.dll: keybd_event only. It queues the faked key events, and the
   Unity stand-in's Input takes them at the start of the next frame, as Unity reads the keyboard. */
#define QUEUE_SIZE 256

static struct { unsigned char vk; int flags; } queue[QUEUE_SIZE];
static int count, next;

void keybd_event(unsigned char bVk, unsigned char bScan, int dwFlags, int dwExtraInfo)
{
    if (count < QUEUE_SIZE)
    {
        queue[count].vk = bVk;
        queue[count].flags = dwFlags;
        count++;
    }
}

/* Host side: hands on the oldest queued event; returns 0 when the queue is empty. */
int take_key_event(unsigned char *vk, int *flags)
{
    if (next == count)
    {
        next = count = 0;
        return 0;
    }
    *vk = queue[next].vk;
    *flags = queue[next].flags;
    next++;
    return 1;
}
