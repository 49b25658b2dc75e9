/*
 * Stand-in for the G0376A PAM4 decoder on its serial port (19200 8N1, lines end with CR).
 * Not the real device: it opens a pseudo-terminal, links it under a serial-port name that
 * SerialPort.GetPortNames lists (default /dev/ttyUSB-G0376A), keeps every setting it is sent
 * and answers the queries from what it keeps. Every command gets one reply line:
 *   *IDN?                      -> the identification given on the command line
 *   vcontp|vcontn|vh|vm|vl X   -> stores X, replies with the kept value (3 decimals)
 *   vcontp?|vcontn?|vh?|vm?|vl? -> the kept value
 *   dff on|off                 -> stores it, replies "on" or "off";  dff? -> "on" or "off"
 *   anything else              -> "ERR"
 * Usage: G0376A [link-path] [identification]
 *   identification defaults to "rendalor,G0376A,000001,1.00" (maker,model,serial,firmware).
 * Start it by hand or from a test fixture; it prints the link path once the port is ready and
 * runs until SIGTERM/SIGINT, when it removes the link.
 */
#include <pty.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <termios.h>
#include <unistd.h>

static const char *g_link = "/dev/ttyUSB-G0376A";

static void on_signal(int sig)
{
    (void)sig;
    unlink(g_link);
    _exit(0);
}

static const char *names[] = { "vcontp", "vcontn", "vh", "vm", "vl" };
static double values[5];
static int dff;

static void answer(const char *line, const char *idn, char *out, size_t n)
{
    char name[16];
    double v;
    int i;
    if (strcmp(line, "*IDN?") == 0) {
        snprintf(out, n, "%s", idn);
        return;
    }
    if (strcmp(line, "dff?") == 0 || strcmp(line, "dff on") == 0 || strcmp(line, "dff off") == 0) {
        if (line[3] == ' ')
            dff = strcmp(line + 4, "on") == 0;
        snprintf(out, n, "%s", dff ? "on" : "off");
        return;
    }
    for (i = 0; i < 5; i++) {
        size_t len = strlen(names[i]);
        if (strncmp(line, names[i], len) != 0)
            continue;
        if (strcmp(line + len, "?") == 0) {
            snprintf(out, n, "%.3f", values[i]);
            return;
        }
        if (sscanf(line, "%15s %lf", name, &v) == 2 && strcmp(name, names[i]) == 0) {
            values[i] = v;
            snprintf(out, n, "%.3f", values[i]);
            return;
        }
    }
    snprintf(out, n, "ERR");
}

int main(int argc, char **argv)
{
    const char *idn = argc > 2 ? argv[2] : "rendalor,G0376A,000001,1.00";
    int master, slave;
    struct termios tio;
    char line[256], reply[300], c;
    size_t len = 0;

    if (argc > 1)
        g_link = argv[1];
    if (openpty(&master, &slave, NULL, NULL, NULL) < 0) {
        perror("openpty");
        return 1;
    }
    /* Raw port: no echo, CR passed through unchanged. The slave stays open here, so the
     * master keeps working while no client has the port open. */
    tcgetattr(slave, &tio);
    cfmakeraw(&tio);
    cfsetspeed(&tio, B19200);
    tcsetattr(slave, TCSANOW, &tio);
    unlink(g_link);
    if (symlink(ttyname(slave), g_link) < 0) {
        perror("symlink");
        return 1;
    }
    signal(SIGTERM, on_signal);
    signal(SIGINT, on_signal);
    printf("%s\n", g_link);
    fflush(stdout);

    while (read(master, &c, 1) == 1) {
        if (c == '\n')
            continue;
        if (c != '\r') {
            if (len < sizeof(line) - 1)
                line[len++] = c;
            continue;
        }
        line[len] = '\0';
        len = 0;
        answer(line, idn, reply, sizeof(reply) - 1);
        strcat(reply, "\r");
        if (write(master, reply, strlen(reply)) < 0)
            break;
    }
    unlink(g_link);
    return 0;
}
