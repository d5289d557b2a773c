/* Stand-in for the SecurID agent library aceclnt: the entry points that
 * com.obrotro.authenticators' SecurIDAuthenticator and PasswordCachingSecurIDAuthenticator call,
 * checking passcodes against a data file of token users instead of an authentication server.
 *
 * Data file: $ACECLNT_USERS, else aceclnt.users beside this library. One user a line:
 *   name pin tokencode [mode [value]] [password]
 * "-" stands for none (a PIN of "-" is no PIN yet). The passcode is pin followed by tokencode.
 * Modes, after a right passcode:
 *   next T     SD_Check asks for the next tokencode; SD_Next must give T, which becomes the tokencode.
 *   newpin -   a new PIN that the user must choose (4 to 8 letters or digits).
 *   either P   a new PIN, chosen by the user or the system PIN P.
 *   system P   the system PIN P, which SD_Pin must give back.
 * The rest of the line is the cached login password (AceGetLoginPW/AceSetLoginPW). A new PIN, a
 * next tokencode and a cached password are written back to the file.
 *
 * Build: gcc -shared -fPIC -o libaceclnt.so aceclnt.c -ldl -lpthread
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <libgen.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ACM_OK 0
#define ACM_ACCESS_DENIED 1
#define ACM_NEXT_CODE_REQUIRED 2
#define ACM_NEW_PIN_REQUIRED 5
#define ACM_NEW_PIN_ACCEPTED 6
#define ACM_NEW_PIN_REJECTED 7
#define ACE_SUCCESS 1
#define ACE_ERR_INVALID_HANDLE 101
#define ACE_CFGFILE_NOT_FOUND 201
#define ACE_CHECK_PIN_REQ_NOT_KNOWN 501
#define ACE_TOO_MANY_CALLERS 700
#define ACE_NOT_ENOUGH_STORAGE 750
#define ACE_UNDEFINED_USERNAME 901

#define MAX_HANDLES 256
#define FIELD 256
#define MAX_LINES 4096

enum phase { FREE, OPEN, LOCKED, NEXT_CODE, NEW_PIN, AUTHENTICATED };

struct user {
	char name[FIELD], pin[FIELD], tokencode[FIELD], mode[FIELD], value[FIELD], password[FIELD];
};

struct session {
	enum phase phase;
	char name[FIELD];
};

static struct session sessions[MAX_HANDLES];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void data_path(char *path, size_t n)
{
	const char *env = getenv("ACECLNT_USERS");
	Dl_info info;
	if (env != NULL && *env != '\0') {
		snprintf(path, n, "%s", env);
	} else if (dladdr((void *)data_path, &info) && info.dli_fname != NULL) {
		char lib[4096];
		snprintf(lib, sizeof lib, "%s", info.dli_fname);
		snprintf(path, n, "%s/aceclnt.users", dirname(lib));
	} else {
		snprintf(path, n, "aceclnt.users");
	}
}

/* A user line into u; 0 for comments and blank lines. */
static int parse_user(const char *line, struct user *u)
{
	char *fields[5] = { u->name, u->pin, u->tokencode, u->mode, u->value };
	const char *p = line;
	int i;
	memset(u, 0, sizeof *u);
	for (i = 0; i < 5; i++) {
		size_t len = 0;
		while (*p == ' ' || *p == '\t')
			p++;
		if (i == 0 && (*p == '#' || *p == '\0' || *p == '\n' || *p == '\r'))
			return 0;
		while (*p != '\0' && !isspace((unsigned char)*p) && len + 1 < FIELD)
			fields[i][len++] = *p++;
		if (len == 0 || strcmp(fields[i], "-") == 0)
			fields[i][0] = '\0';
	}
	while (*p == ' ' || *p == '\t')
		p++;
	snprintf(u->password, FIELD, "%s", p);
	u->password[strcspn(u->password, "\r\n")] = '\0';
	if (strcmp(u->password, "-") == 0)
		u->password[0] = '\0';
	return 1;
}

/* The user named name from the data file; -1 when the file can't be read, 0 when no such user. */
static int find_user(const char *name, struct user *u)
{
	char path[4096], line[2048];
	FILE *f;
	int found = 0;
	data_path(path, sizeof path);
	if ((f = fopen(path, "r")) == NULL)
		return -1;
	while (!found && fgets(line, sizeof line, f) != NULL)
		found = parse_user(line, u) && strcmp(u->name, name) == 0;
	fclose(f);
	return found;
}

static const char *or_dash(const char *s)
{
	return *s != '\0' ? s : "-";
}

/* Rewrites the file with u's line in place of the line of the same name. */
static void save_user(const struct user *u)
{
	char path[4096], tmp[4200], line[2048];
	FILE *in, *out;
	struct user other;
	data_path(path, sizeof path);
	snprintf(tmp, sizeof tmp, "%s.%d.tmp", path, (int)getpid());
	if ((in = fopen(path, "r")) == NULL)
		return;
	if ((out = fopen(tmp, "w")) == NULL) {
		fclose(in);
		return;
	}
	while (fgets(line, sizeof line, in) != NULL) {
		if (parse_user(line, &other) && strcmp(other.name, u->name) == 0)
			fprintf(out, "%s %s %s %s %s %s\n", u->name, or_dash(u->pin), or_dash(u->tokencode),
				or_dash(u->mode), or_dash(u->value), or_dash(u->password));
		else
			fputs(line, out);
	}
	fclose(in);
	fclose(out);
	rename(tmp, path);
}

static struct session *session_of(unsigned int handle)
{
	if (handle == 0 || handle > MAX_HANDLES || sessions[handle - 1].phase == FREE)
		return NULL;
	return &sessions[handle - 1];
}

void forceDllLoad(void)
{
}

unsigned int SD_Init(unsigned int *handle)
{
	char path[4096];
	unsigned int i, rc = ACE_TOO_MANY_CALLERS;
	data_path(path, sizeof path);
	if (access(path, R_OK) != 0)
		return ACE_CFGFILE_NOT_FOUND;
	pthread_mutex_lock(&lock);
	for (i = 0; i < MAX_HANDLES; i++) {
		if (sessions[i].phase == FREE) {
			sessions[i].phase = OPEN;
			sessions[i].name[0] = '\0';
			*handle = i + 1;
			rc = ACM_OK;
			break;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int SD_InitEx(unsigned int *handle, int supportOA, int agentType)
{
	(void)supportOA;
	(void)agentType;
	return SD_Init(handle);
}

unsigned int SD_Close(unsigned int handle)
{
	struct session *s;
	pthread_mutex_lock(&lock);
	s = session_of(handle);
	if (s != NULL)
		s->phase = FREE;
	pthread_mutex_unlock(&lock);
	return s != NULL ? ACM_OK : ACE_ERR_INVALID_HANDLE;
}

unsigned int SD_Lock(unsigned int handle, const char *name)
{
	unsigned int rc = ACM_OK;
	struct session *s;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (name == NULL || *name == '\0') {
		rc = ACE_UNDEFINED_USERNAME;
	} else {
		snprintf(s->name, FIELD, "%s", name);
		s->phase = LOCKED;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int SD_Check(unsigned int handle, const char *passcode, const char *name)
{
	unsigned int rc = ACM_ACCESS_DENIED;
	struct session *s;
	struct user u;
	char expected[2 * FIELD];
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (s->phase == LOCKED && name != NULL && passcode != NULL && strcmp(name, s->name) == 0
		   && find_user(name, &u) == 1) {
		snprintf(expected, sizeof expected, "%s%s", u.pin, u.tokencode);
		if (strcmp(passcode, expected) != 0)
			rc = ACM_ACCESS_DENIED;
		else if (strcmp(u.mode, "next") == 0)
			rc = ACM_NEXT_CODE_REQUIRED;
		else if (strcmp(u.mode, "newpin") == 0 || strcmp(u.mode, "either") == 0 || strcmp(u.mode, "system") == 0)
			rc = ACM_NEW_PIN_REQUIRED;
		else
			rc = ACM_OK;
	}
	if (s != NULL)
		s->phase = rc == ACM_OK ? AUTHENTICATED : rc == ACM_NEXT_CODE_REQUIRED ? NEXT_CODE
			: rc == ACM_NEW_PIN_REQUIRED ? NEW_PIN : OPEN;
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int SD_Next(unsigned int handle, const char *nextcode)
{
	unsigned int rc = ACM_ACCESS_DENIED;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (s->phase == NEXT_CODE && find_user(s->name, &u) == 1 && nextcode != NULL
		   && strcmp(nextcode, u.value) == 0) {
		snprintf(u.tokencode, FIELD, "%s", u.value);
		u.mode[0] = u.value[0] = '\0';
		save_user(&u);
		rc = ACM_OK;
	}
	if (s != NULL)
		s->phase = rc == ACM_OK ? AUTHENTICATED : OPEN;
	pthread_mutex_unlock(&lock);
	return rc;
}

static int valid_user_pin(const char *pin)
{
	size_t i, len = strlen(pin);
	if (len < 4 || len > 8)
		return 0;
	for (i = 0; i < len; i++)
		if (!isalnum((unsigned char)pin[i]))
			return 0;
	return 1;
}

unsigned int SD_Pin(unsigned int handle, const char *pin)
{
	unsigned int rc = ACM_NEW_PIN_REJECTED;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (s->phase == NEW_PIN && pin != NULL && find_user(s->name, &u) == 1) {
		int accepted = strcmp(u.mode, "system") == 0 ? strcmp(pin, u.value) == 0
			: valid_user_pin(pin) || (strcmp(u.mode, "either") == 0 && strcmp(pin, u.value) == 0);
		if (accepted) {
			snprintf(u.pin, FIELD, "%s", pin);
			u.mode[0] = u.value[0] = '\0';
			save_user(&u);
			rc = ACM_NEW_PIN_ACCEPTED;
		}
		s->phase = OPEN;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* 0: the system gives the PIN, 1: the user may choose, 2: the user must choose. */
unsigned int AceGetUserSelectable(unsigned int handle, unsigned char *selectable)
{
	unsigned int rc = ACE_CHECK_PIN_REQ_NOT_KNOWN;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (s->phase == NEW_PIN && find_user(s->name, &u) == 1) {
		*selectable = strcmp(u.mode, "newpin") == 0 ? 2 : strcmp(u.mode, "either") == 0 ? 1 : 0;
		rc = ACE_SUCCESS;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* The caller's buffer holds 16 characters with the terminator. */
unsigned int AceGetSystemPin(unsigned int handle, char *pin)
{
	unsigned int rc = ACE_CHECK_PIN_REQ_NOT_KNOWN;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) == NULL) {
		rc = ACE_ERR_INVALID_HANDLE;
	} else if (s->phase == NEW_PIN && find_user(s->name, &u) == 1 && strcmp(u.mode, "newpin") != 0) {
		snprintf(pin, 16, "%s", u.value);
		rc = ACE_SUCCESS;
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

/* The login password cached for the authenticated user ("" when none); *len: buffer size in, length out. */
unsigned int AceGetLoginPW(unsigned int handle, char *pw, unsigned int *len)
{
	unsigned int rc = ACE_ERR_INVALID_HANDLE;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) != NULL && s->phase == AUTHENTICATED && find_user(s->name, &u) == 1) {
		size_t n = strlen(u.password);
		if (n + 1 > *len) {
			rc = ACE_NOT_ENOUGH_STORAGE;
		} else {
			memcpy(pw, u.password, n + 1);
			*len = (unsigned int)n;
			rc = ACE_SUCCESS;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}

unsigned int AceSetLoginPW(unsigned int handle, const char *pw, unsigned int len)
{
	unsigned int rc = ACE_ERR_INVALID_HANDLE;
	struct session *s;
	struct user u;
	pthread_mutex_lock(&lock);
	if ((s = session_of(handle)) != NULL && s->phase == AUTHENTICATED && find_user(s->name, &u) == 1) {
		if (len >= FIELD) {
			rc = ACE_NOT_ENOUGH_STORAGE;
		} else {
			memcpy(u.password, pw, len);
			u.password[len] = '\0';
			save_user(&u);
			rc = ACE_SUCCESS;
		}
	}
	pthread_mutex_unlock(&lock);
	return rc;
}
