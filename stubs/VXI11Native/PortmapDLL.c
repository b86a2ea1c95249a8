/* Stand-in for the native PortmapDLL.dll, the ONC-RPC portmapper that announces the oscilloscope's
 * VXI-11 (LXI) server. Built as libPortmapDLL.so, which Mono loads for DllImport("PortmapDLL.dll").
 * It opens no port: PortmapSevice is the service loop of the portmapper thread and only waits until
 * PortmapStop ends it. */
#include <pthread.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t stopped_cond = PTHREAD_COND_INITIALIZER;
static int stopped;

void PortmapSevice(void)
{
    pthread_mutex_lock(&lock);
    while (!stopped)
        pthread_cond_wait(&stopped_cond, &lock);
    pthread_mutex_unlock(&lock);
}

void PortmapStop(void)
{
    pthread_mutex_lock(&lock);
    stopped = 1;
    pthread_cond_broadcast(&stopped_cond);
    pthread_mutex_unlock(&lock);
}
