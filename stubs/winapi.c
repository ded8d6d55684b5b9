/* Stands in for the Windows calls (Kernel32.dll, User32.dll) that GarroTo.Tools makes on the
 * desktop: GarroTo.dll.config maps both DLLs here under Mono. Each call does what desktop
 * Windows does for it. Built by 003_GarroTo/GarroTo.csproj into libwinapi.so. */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <signal.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <time.h>
#include <unistd.h>

#define CMDLINE_VAR "WINAPI_STUB_CMDLINE" /* "<pid>:<command line>", for that pid only */
extern char **environ;
static __thread unsigned last_error;

typedef struct { void *hProcess, *hThread; int ProcessId, ThreadId; } PROCESS_INFORMATION;

unsigned GetLastError(void) { return last_error; }

/* A monotonic clock of 1 MHz: PerformanceInfo keeps 32 bits of the count. */
int QueryPerformanceFrequency(int64_t *freq) { *freq = 1000000; return 1; }

int QueryPerformanceCounter(int64_t *count)
{
	struct timespec ts;
	clock_gettime(CLOCK_MONOTONIC, &ts);
	*count = (int64_t)ts.tv_sec * 1000000 + ts.tv_nsec / 1000;
	return 1;
}

/* SM_CXSCREEN / SM_CYSCREEN: the size of the X display named by DISPLAY; 0 otherwise. */
int GetSystemMetrics(int index)
{
	void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
	int r = 0;
	if (!x11 || (index != 0 && index != 1))
		return 0;
	void *(*xopen)(const char *) = (void *(*)(const char *))dlsym(x11, "XOpenDisplay");
	int (*screen)(void *) = (int (*)(void *))dlsym(x11, "XDefaultScreen");
	int (*size)(void *, int) = (int (*)(void *, int))dlsym(x11, index ? "XDisplayHeight" : "XDisplayWidth");
	int (*xclose)(void *) = (int (*)(void *))dlsym(x11, "XCloseDisplay");
	void *dpy = xopen && screen && size && xclose ? xopen(NULL) : NULL;
	if (dpy) {
		r = size(dpy, screen(dpy));
		xclose(dpy);
	}
	return r;
}

/* SPI_GETPLATFORMTYPE and SPI_GETOEMINFO exist on Windows CE only: the desktop fails them. */
int SystemParametersInfoW(unsigned action, unsigned param, void *pv, unsigned winIni)
{
	last_error = 87; /* ERROR_INVALID_PARAMETER */
	return 0;
}

static unsigned win_error(int e)
{
	switch (e) {
	case ENOENT: return 2;            /* ERROR_FILE_NOT_FOUND */
	case ENOTDIR: return 3;           /* ERROR_PATH_NOT_FOUND */
	case EACCES: case EPERM: return 5; /* ERROR_ACCESS_DENIED */
	case ENOMEM: case EAGAIN: return 8; /* ERROR_NOT_ENOUGH_MEMORY */
	case ENOEXEC: return 193;         /* ERROR_BAD_EXE_FORMAT */
	default: return 31;               /* ERROR_GEN_FAILURE */
	}
}

/* Splits a command line into argv the Windows way: the first word ends at a blank, or at the
 * closing quote if it starts with one; then 2n backslashes + quote give n backslashes and
 * open/close a quote, 2n+1 give n and a literal quote, "" inside quotes gives a quote. */
static int split(const char *p, char *out, char **argv)
{
	int argc = 0;
	while (*p == ' ' || *p == '\t')
		p++;
	if (*p) {
		argv[argc++] = out;
		if (*p == '"') {
			for (p++; *p && *p != '"'; )
				*out++ = *p++;
			if (*p)
				p++;
		} else
			while (*p && *p != ' ' && *p != '\t')
				*out++ = *p++;
		*out++ = 0;
	}
	for (;;) {
		int inq = 0;
		while (*p == ' ' || *p == '\t')
			p++;
		if (!*p)
			break;
		argv[argc++] = out;
		for (;;) {
			if (*p == '\\') {
				size_t n = strspn(p, "\\");
				if (p[n] != '"') {
					memcpy(out, p, n), out += n, p += n;
					continue;
				}
				memset(out, '\\', n / 2), out += n / 2, p += n;
				if (n % 2) {
					*out++ = *p++;
					continue;
				}
			}
			if (*p == '"') {
				if (inq && p[1] == '"')
					*out++ = '"', p += 2;
				else
					inq = !inq, p++;
				continue;
			}
			if (!*p || (!inq && (*p == ' ' || *p == '\t')))
				break;
			*out++ = *p++;
		}
		*out++ = 0;
	}
	argv[argc] = NULL;
	return argc;
}

/* The file to run: a path as it is, else the first match on PATH. */
static char *find(const char *name)
{
	const char *path = getenv("PATH");
	struct stat st;
	if (strchr(name, '/'))
		return access(name, F_OK) == 0 ? strdup(name) : NULL;
	for (const char *d = path ? path : "/usr/bin:/bin"; *d; d += *d == ':') {
		size_t len = strcspn(d, ":");
		char *f;
		if (asprintf(&f, "%.*s/%s", (int)len, len ? d : ".", name) < 0)
			return NULL;
		if (access(f, X_OK) == 0 && stat(f, &st) == 0 && S_ISREG(st.st_mode))
			return f;
		free(f);
		d += len;
	}
	errno = ENOENT;
	return NULL;
}

static int ends_exe(const char *s)
{
	size_t n = strlen(s);
	return n >= 4 && strcasecmp(s + n - 4, ".exe") == 0;
}

/* Starts image (a .exe through mono; backslashes read as slashes) or, with no image, the first
 * word of the command line found on PATH. The child's GetCommandLineW gives cmdLine as it is. */
unsigned CreateProcess(const char *image, const char *cmdLine, void *pa, void *ta, int inherit,
	int flags, void *env, const char *dir, void *startup, PROCESS_INFORMATION *pi)
{
	const char *cmd = cmdLine ? cmdLine : image ? image : "";
	size_t len = strlen(cmd), n = 0;
	char *words = malloc(2 * len + 2), **argv = calloc(len / 2 + 4, sizeof *argv);
	char **args = argv + 1, *img = NULL, *file = NULL, *mono = NULL, *var = NULL, **envp = NULL;
	int fd[2] = { -1, -1 }, pid = -1, err = ENOMEM, child;

	if (!words || !argv)
		goto out;
	if (!split(cmd, words, args) && !image) {
		err = ENOENT;
		goto out;
	}
	if (image && (img = strdup(image)))
		for (char *c = img; *c; c++)
			*c = *c == '\\' ? '/' : *c;
	if (image && !img)
		goto out;
	if (!(file = find(img ? img : args[0]))) {
		err = errno;
		goto out;
	}
	if (!args[0])
		args[0] = file;
	if (ends_exe(file)) { /* mono runs it: its Main gets the words after the first */
		if (!(mono = find("mono"))) {
			err = errno;
			goto out;
		}
		argv[0] = mono;
		args[0] = file;
		args = argv;
	}
	while (environ[n])
		n++;
	if (!(envp = calloc(n + 2, sizeof *envp)) ||
		asprintf(&var, CMDLINE_VAR "=0000000000:%s", cmd) < 0)
		goto out;
	n = 0;
	for (char **e = environ; *e; e++)
		if (strncmp(*e, CMDLINE_VAR "=", sizeof CMDLINE_VAR))
			envp[n++] = *e;
	envp[n] = var;
	if (pipe2(fd, O_CLOEXEC) < 0) {
		err = errno;
		goto out;
	}
	/* Double fork, so the started process is no child of ours and leaves no zombie. After
	 * fork only async-signal-safe calls: the grandchild sends its pid, then exec's errno. */
	if ((child = fork()) == 0) {
		if (fork() == 0) {
			int self = getpid(), e;
			sigset_t none;
			struct sigaction dfl = { .sa_handler = SIG_DFL };
			for (int i = 9; i >= 0; i--, self /= 10)
				var[sizeof CMDLINE_VAR + i] = '0' + self % 10;
			self = getpid();
			write(fd[1], &self, sizeof self);
			if (fd[1] != 3)
				dup2(fd[1], 3);
			fcntl(3, F_SETFD, FD_CLOEXEC);
			closefrom(4); /* handles are not inherited */
			sigemptyset(&none);
			sigprocmask(SIG_SETMASK, &none, NULL);
			sigaction(SIGPIPE, &dfl, NULL);
			if (dir)
				chdir(dir);
			execve(mono ? mono : file, args, envp);
			e = errno;
			write(3, &e, sizeof e);
		}
		_exit(0);
	}
	if (child < 0)
		err = errno;
	close(fd[1]);
	if (child > 0) {
		while (waitpid(child, NULL, 0) < 0 && errno == EINTR)
			;
		if (read(fd[0], &pid, sizeof pid) != sizeof pid)
			pid = -1;
		else if (read(fd[0], &err, sizeof err) == sizeof err)
			pid = -1;
	}
	close(fd[0]);
out:
	if (pid > 0 && pi) {
		/* No handles here: the pid stands for the process and its main thread. */
		pi->hProcess = pi->hThread = (void *)(intptr_t)pid;
		pi->ProcessId = pi->ThreadId = pid;
	}
	last_error = pid > 0 ? 0 : win_error(err);
	free(words), free(argv), free(img), free(file), free(mono), free(var), free(envp);
	return pid > 0;
}

static uint16_t *utf16(const char *s)
{
	uint16_t *w = calloc(strlen(s) + 1, sizeof *w), *o = w;
	const unsigned char *u = (const unsigned char *)s;
	while (w && *u) {
		uint32_t c = *u++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;
		c &= 0x7F >> more;
		for (; more && (*u & 0xC0) == 0x80; more--)
			c = c << 6 | (*u++ & 0x3F);
		if (c >= 0x10000) {
			*o++ = 0xD800 | (c - 0x10000) >> 10;
			c = 0xDC00 | (c & 0x3FF);
		}
		*o++ = c;
	}
	return w;
}

/* The command line CreateProcess gave this very process; else its own arguments from the
 * program on (a mono process: from its .exe), quoted the Windows way. */
uint16_t *GetCommandLineW(void)
{
	static uint16_t *line;
	const char *var = getenv(CMDLINE_VAR);
	char *end, buf[65536], *cmd, *o;
	ssize_t n = 0;
	int fd;

	if (line)
		return line;
	if (var && strtol(var, &end, 10) == getpid() && *end == ':')
		return line = utf16(end + 1);
	if ((fd = open("/proc/self/cmdline", O_RDONLY)) >= 0) {
		n = read(fd, buf, sizeof buf - 1);
		close(fd);
	}
	buf[n > 0 ? n : 0] = 0;
	char *a = buf, *first = buf;
	for (; a < buf + n; a += strlen(a) + 1)
		if (ends_exe(a)) {
			first = a;
			break;
		}
	o = cmd = malloc(3 * (n + 1) + 2);
	for (a = first; cmd && a < buf + n; a += strlen(a) + 1) {
		int q = !*a || strpbrk(a, " \t\"");
		if (a != first)
			*o++ = ' ';
		if (q)
			*o++ = '"';
		for (char *c = a; *c; c++) {
			size_t k = strspn(c, "\\");
			if (k && (c[k] == '"' || (!c[k] && q)))
				memset(o, '\\', k), o += k;
			if (k) {
				memset(o, '\\', k), o += k, c += k - 1;
				continue;
			}
			if (*c == '"')
				*o++ = '\\';
			*o++ = *c;
		}
		if (q)
			*o++ = '"';
	}
	if (!cmd)
		return NULL;
	*o = 0;
	line = utf16(cmd);
	free(cmd);
	return line;
}
