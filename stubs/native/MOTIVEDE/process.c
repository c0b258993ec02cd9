/* Stands in for the process entries of MOTIVEDE (motivede.dll) that SystemApi calls: the process
 * list and the task list (from /proc), running a command line (CreateProcess -> fork and exec of
 * /bin/sh -c, waiting with a time limit), and killing a process by name or by id (TerminateProcess
 * -> SIGKILL). A process's name is its executable's file name (else its comm); names match without
 * regard to case or a ".exe" on either side, as in file.c. The task list (Windows: the programs with
 * a window) is the processes that have a controlling terminal. */
#define _GNU_SOURCE
#include "native.h"
#include <ctype.h>
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <pwd.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/syscall.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define EXEC_FAILED (-1)
#define EXEC_TIMED_OUT (-2)


/* file.c: a process's program name from /proc, and name matching without case or ".exe" */
int proc_name(const char *pid, char *out, size_t n);
int same_proc(const char *want, const char *have);

/* The fields of /proc/pid/stat after the command: state, ppid, tty, threads; from status: uid, VmRSS. */
typedef struct { char state; int ppid, tty, threads; uid_t uid; long rss_kb; } pstat;

static int proc_stat(int pid, pstat *s)
{
    char p[64], buf[4096];
    snprintf(p, sizeof p, "/proc/%d/stat", pid);
    int fd = open(p, O_RDONLY);
    if (fd < 0) return 0;
    ssize_t n = read(fd, buf, sizeof buf - 1);
    close(fd);
    if (n <= 0) return 0;
    buf[n] = 0;
    char *r = strrchr(buf, ')');
    if (!r) return 0;
    /* state ppid pgrp session tty_nr tpgid flags minflt cminflt majflt cmajflt utime stime cutime cstime
       priority nice num_threads */
    if (sscanf(r + 2, "%c %d %*d %*d %d %*d %*u %*u %*u %*u %*u %*u %*u %*d %*d %*d %*d %d",
               &s->state, &s->ppid, &s->tty, &s->threads) != 4) return 0;
    s->uid = (uid_t)-1;
    s->rss_kb = -1;
    snprintf(p, sizeof p, "/proc/%d/status", pid);
    FILE *f = fopen(p, "r");
    while (f && fgets(buf, sizeof buf, f)) {
        if (!strncmp(buf, "Uid:", 4)) s->uid = (uid_t)strtoul(buf + 4, NULL, 10);
        else if (!strncmp(buf, "VmRSS:", 6)) s->rss_kb = strtol(buf + 6, NULL, 10);
    }
    if (f) fclose(f);
    return 1;
}

/* The command line, its arguments joined by spaces. */
static void cmdline(int pid, char *out, size_t n)
{
    char p[64];
    snprintf(p, sizeof p, "/proc/%d/cmdline", pid);
    int fd = open(p, O_RDONLY);
    ssize_t k = fd >= 0 ? read(fd, out, n - 1) : 0;
    if (fd >= 0) close(fd);
    if (k < 0) k = 0;
    out[k] = 0;
    while (k > 0 && out[k - 1] == 0) k--;
    for (ssize_t i = 0; i < k; i++) if (!out[i]) out[i] = ' ';
}

static void add_process(ent *parent, const char *child, int pid, const pstat *s)
{
    char name[PATH_MAX], cmd[8192], path[PATH_MAX], p[64];
    ent *e = ent_add(parent, child);
    ent_attrf(e, "pid", "%d", pid);
    char spid[16];
    snprintf(spid, sizeof spid, "%d", pid);
    ent_attr(e, "name", proc_name(spid, name, sizeof name) ? name : "");
    ent_attrf(e, "parentPid", "%d", s->ppid);
    snprintf(p, sizeof p, "/proc/%d/exe", pid);
    ssize_t k = readlink(p, path, sizeof path - 1);
    if (k > 0) { path[k] = 0; ent_attr(e, "path", path); }
    cmdline(pid, cmd, sizeof cmd);
    ent_attr(e, "commandLine", cmd);
    struct passwd *pw = getpwuid(s->uid);
    if (pw) ent_attr(e, "user", pw->pw_name);
    else ent_attrf(e, "user", "%u", (unsigned)s->uid);
    ent_attrf(e, "threads", "%d", s->threads);
    if (s->rss_kb >= 0) ent_attrf(e, "memoryKB", "%ld", s->rss_kb);
    ent_attrf(e, "state", "%c", s->state);
}

static int list(const char *name, const char *child, int tasks_only)
{
    ent *e = ent_new(name);
    DIR *d = opendir("/proc");
    struct dirent *de;
    int n = 0;
    while (d && (de = readdir(d))) {
        if (!isdigit((unsigned char)de->d_name[0])) continue;
        int pid = atoi(de->d_name);
        pstat s;
        if (!proc_stat(pid, &s) || (tasks_only && s.tty == 0)) continue;
        add_process(e, child, pid, &s);
        n++;
    }
    if (d) closedir(d);
    ent_attrf(e, "count", "%d", n);
    return ent_done(e);
}

EXPORT int mdl_GetProcessList(void) { return list("ProcessList", "Process", 0); }
EXPORT int mdl_GetTaskList(void) { return list("TaskList", "Task", 1); }

/* ---- running a program ---- */
static void *reap(void *arg) { waitpid((pid_t)(intptr_t)arg, NULL, 0); return NULL; }

/* Waits for pid on a thread of its own, so a program left running does not stay a zombie. */
static void reap_later(pid_t pid)
{
    pthread_t t;
    pthread_attr_t a;
    pthread_attr_init(&a);
    pthread_attr_setdetachstate(&a, PTHREAD_CREATE_DETACHED);
    if (pthread_create(&t, &a, reap, (void *)(intptr_t)pid) != 0) waitpid(pid, NULL, WNOHANG);
    pthread_attr_destroy(&a);
}

/* Whether the shell started for cmd has handed on to the program, as CreateProcess returns once the
 * program's own process exists: it has exec'd it (its command line is no longer the shell's), has a
 * child of its own (a compound command), or has ended. */
static int handed_on(pid_t pid, const char *cmd)
{
    char shell[8192], now[8192];
    snprintf(shell, sizeof shell, "sh -c %s", cmd);
    pstat s;
    if (!proc_stat(pid, &s) || s.state == 'Z' || s.state == 'X') return 1;
    cmdline(pid, now, sizeof now); /* empty while an exec is under way */
    if (*now && strcmp(now, shell)) return 1;
    DIR *d = opendir("/proc");
    struct dirent *de;
    int child = 0;
    while (d && !child && (de = readdir(d)))
        child = isdigit((unsigned char)de->d_name[0]) && proc_stat(atoi(de->d_name), &s) && s.ppid == pid;
    if (d) closedir(d);
    return child;
}

/* Runs cmd through /bin/sh in the current directory, with no input; a hidden window means its
 * output goes nowhere (else to ours). With wait, waits up to secondsToWait (0: no limit) and gives
 * the exit code (128 + the signal when killed), or EXEC_TIMED_OUT leaving it running; without, 0
 * once the program runs (handed_on). EXEC_FAILED when it cannot be started. */
EXPORT int mul_Win32Exec(const char *cmd, int hideWindow, int wait, int secondsToWait)
{
    if (!cmd) return EXEC_FAILED;
    int err[2];
    if (pipe2(err, O_CLOEXEC) != 0) return EXEC_FAILED;
    pid_t pid = fork();
    if (pid < 0) { close(err[0]); close(err[1]); return EXEC_FAILED; }
    if (pid == 0) {
        int null = open("/dev/null", O_RDWR);
        dup2(null, 0);
        if (hideWindow) { dup2(null, 1); dup2(null, 2); }
#ifdef SYS_close_range
        if ((err[1] > 3 && syscall(SYS_close_range, 3, err[1] - 1, 0) != 0) || syscall(SYS_close_range, err[1] + 1, ~0U, 0) != 0)
#endif
            for (int fd = 3; fd < 1024; fd++) if (fd != err[1]) close(fd);
        setpgid(0, 0);
        execl("/bin/sh", "sh", "-c", cmd, (char *)NULL);
        int e = errno;
        if (write(err[1], &e, sizeof e) < 0) {}
        _exit(127);
    }
    close(err[1]);
    int e, started = read(err[0], &e, sizeof e) != sizeof e;
    close(err[0]);
    if (!started) { waitpid(pid, NULL, 0); return EXEC_FAILED; }
    if (!wait) { while (!handed_on(pid, cmd)) usleep(1000); reap_later(pid); return 0; }
    struct timespec t0, now;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    for (;;) {
        int status;
        pid_t r = waitpid(pid, &status, WNOHANG);
        if (r == pid) return WIFEXITED(status) ? WEXITSTATUS(status) : 128 + WTERMSIG(status);
        if (r < 0 && errno != EINTR) return EXEC_FAILED;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (secondsToWait > 0 && now.tv_sec - t0.tv_sec + (now.tv_nsec - t0.tv_nsec) / 1e9 >= secondsToWait) {
            reap_later(pid);
            return EXEC_TIMED_OUT;
        }
        usleep(10000);
    }
}

/* ---- killing ---- */
/* Dead: no longer there, or a zombie its parent has yet to reap - unless the parent is us (a program
 * mul_Win32Exec started), whose reaper is about to. */
static int gone(int pid)
{
    pstat s;
    return !proc_stat(pid, &s) || ((s.state == 'Z' || s.state == 'X') && s.ppid != getpid());
}

/* Kills the processes named processName (or, with no name, the process pid) and waits up to
 * timeout seconds for them to be gone; 1 when all are, 0 when none was found or one is left. */
EXPORT int mul_KillProcess(const char *processName, int pid, int timeout)
{
    int pids[4096], n = 0;
    if (processName && *processName) {
        DIR *d = opendir("/proc");
        struct dirent *de;
        char pn[PATH_MAX];
        while (d && n < (int)(sizeof pids / sizeof pids[0]) && (de = readdir(d)))
            if (isdigit((unsigned char)de->d_name[0]) && proc_name(de->d_name, pn, sizeof pn) && same_proc(processName, pn))
                pids[n++] = atoi(de->d_name);
        if (d) closedir(d);
    } else if (pid > 0 && !gone(pid)) pids[n++] = pid;
    if (!n) return 0;
    for (int i = 0; i < n; i++) kill(pids[i], SIGKILL);
    struct timespec t0, now;
    clock_gettime(CLOCK_MONOTONIC, &t0);
    for (;;) {
        int left = 0;
        for (int i = 0; i < n; i++) left += !gone(pids[i]);
        if (!left) return 1;
        clock_gettime(CLOCK_MONOTONIC, &now);
        if (now.tv_sec - t0.tv_sec + (now.tv_nsec - t0.tv_nsec) / 1e9 >= (timeout > 0 ? timeout : 0)) return 0;
        usleep(10000);
    }
}
