/* Stand-in for the native UA6DSOVXI.dll, the oscilloscope's VXI-11 (LXI) instrument server. Built as
 * libUA6DSOVXI.so, which Mono loads for DllImport("UA6DSOVXI.dll"). It opens no port and serves no
 * client: VXI_Init2 keeps the write/read callbacks, VXI_ServiceFunc is the service loop of the server
 * thread and only waits until VXI_Stop ends it. */
#include <pthread.h>

typedef int (*ResponseWrite)(void *cmd, int bytes);
typedef int (*ResponseRead)(void *result);

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t stopped_cond = PTHREAD_COND_INITIALIZER;
static int stopped;
static ResponseWrite response_write;
static ResponseRead response_read;
static int max_buffer_length;

int VXI_Init2(ResponseWrite write_in, ResponseRead read_in, int max_buffer)
{
    pthread_mutex_lock(&lock);
    response_write = write_in;
    response_read = read_in;
    max_buffer_length = max_buffer;
    stopped = 0;
    pthread_mutex_unlock(&lock);
    return 0;
}

void VXI_ServiceFunc(void)
{
    pthread_mutex_lock(&lock);
    while (!stopped)
        pthread_cond_wait(&stopped_cond, &lock);
    pthread_mutex_unlock(&lock);
}

void VXI_Stop(void)
{
    pthread_mutex_lock(&lock);
    stopped = 1;
    pthread_cond_broadcast(&stopped_cond);
    pthread_mutex_unlock(&lock);
}
