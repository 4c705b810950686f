/* Stand-in for the native SteamWrapper library (the game's bridge to the Steam client).
 *
 * It acts as a running Steam client with a signed-in user: SetApplicationID, Init and
 * CreateAchievements succeed, RestartAppIfNecessary answers false (the game was already started
 * through the client), ProcessCallbacks and Shutdown have nothing to do. The user's unlocked
 * achievements are kept in a text file, one API name a line: the file named by the environment
 * variable STEAM_ACHIEVEMENTS_FILE, or $HOME/.steam_standin_achievements.
 *
 * The game imports these functions with [DllImport("SteamWrapper")] and the default marshalling:
 * C calling convention, bool as a 4-byte BOOL (int, nonzero = true), string as a NUL-terminated
 * UTF-8 char*.
 *
 * Build: gcc -shared -fPIC -o libSteamWrapper.so SteamWrapper.c
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define STEAM_TRUE 1
#define STEAM_FALSE 0
#define MAX_LINE 1024

/* Path of the achievements file; NULL if neither the variable nor HOME is set. */
static const char *achievements_path(char *buf, size_t size)
{
    const char *path = getenv("STEAM_ACHIEVEMENTS_FILE");
    if (path != NULL && path[0] != '\0')
        return path;
    const char *home = getenv("HOME");
    if (home == NULL || home[0] == '\0')
        return NULL;
    if ((size_t)snprintf(buf, size, "%s/.steam_standin_achievements", home) >= size)
        return NULL;
    return buf;
}

/* An API name must be a non-empty single line that fits a line of the file. */
static int valid_name(const char *name)
{
    if (name == NULL || name[0] == '\0')
        return 0;
    if (strlen(name) >= MAX_LINE - 2)
        return 0;
    return strpbrk(name, "\r\n") == NULL;
}

/* Removes the line end from a line read with fgets. */
static void chomp(char *line)
{
    line[strcspn(line, "\r\n")] = '\0';
}

/* 1 if the file lists the name, 0 if not (a missing file lists nothing). */
static int file_has(const char *path, const char *name)
{
    FILE *f = fopen(path, "r");
    if (f == NULL)
        return 0;
    char line[MAX_LINE];
    int found = 0;
    while (!found && fgets(line, sizeof line, f) != NULL) {
        chomp(line);
        found = strcmp(line, name) == 0;
    }
    fclose(f);
    return found;
}

int SetApplicationID(unsigned int appID)
{
    (void)appID;
    return STEAM_TRUE;
}

int RestartAppIfNecessary(void)
{
    return STEAM_FALSE;
}

int Init(void)
{
    return STEAM_TRUE;
}

int CreateAchievements(void)
{
    return STEAM_TRUE;
}

void ProcessCallbacks(void)
{
}

/* Unlocks the achievement: adds its name to the file unless it is there already. */
int TriggerAchievement(const char *achAPIName)
{
    char buf[4096];
    const char *path = achievements_path(buf, sizeof buf);
    if (path == NULL || !valid_name(achAPIName))
        return STEAM_FALSE;
    if (file_has(path, achAPIName))
        return STEAM_TRUE;
    FILE *f = fopen(path, "a");
    if (f == NULL)
        return STEAM_FALSE;
    int ok = fprintf(f, "%s\n", achAPIName) > 0;
    ok = (fclose(f) == 0) && ok;
    return ok ? STEAM_TRUE : STEAM_FALSE;
}

/* Locks the achievement again: rewrites the file without its name. */
int ClearAchievement(const char *achAPIName)
{
    char buf[4096];
    const char *path = achievements_path(buf, sizeof buf);
    if (path == NULL || !valid_name(achAPIName))
        return STEAM_FALSE;
    if (!file_has(path, achAPIName))
        return STEAM_TRUE;

    char tmp[4200];
    if ((size_t)snprintf(tmp, sizeof tmp, "%s.tmp", path) >= sizeof tmp)
        return STEAM_FALSE;
    FILE *in = fopen(path, "r");
    if (in == NULL)
        return STEAM_FALSE;
    FILE *out = fopen(tmp, "w");
    if (out == NULL) {
        fclose(in);
        return STEAM_FALSE;
    }
    char line[MAX_LINE];
    int ok = 1;
    while (fgets(line, sizeof line, in) != NULL) {
        chomp(line);
        if (line[0] != '\0' && strcmp(line, achAPIName) != 0)
            ok = fprintf(out, "%s\n", line) > 0 && ok;
    }
    fclose(in);
    ok = (fclose(out) == 0) && ok;
    if (!ok || rename(tmp, path) != 0) {
        remove(tmp);
        return STEAM_FALSE;
    }
    return STEAM_TRUE;
}

void Shutdown(void)
{
}
