/*
 * Stand-in for Windows CE's coredll.dll and, behind it, the board's Int15 driver and BIOS,
 * for running the program under Mono, where there is neither. Built into libcoredll.so.
 *
 * The board is a text file named by the environment variable INT15_BOARD, read at each call:
 * one line per Int15 function, in hex, the input ax and then the ax, bx, cx, dx and di that the
 * BIOS returns. Lines starting with # are comments. A function without a line fails.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define INVALID_HANDLE_VALUE ((intptr_t)-1)
#define INT15_HANDLE ((intptr_t)0x15)
#define IOCTL_INT15 0x222000

typedef struct
{
	uint16_t ax, bx, cx, dx, di;
} registers;

static int is_open;

static FILE *open_board(void)
{
	const char *board = getenv("INT15_BOARD");
	return board ? fopen(board, "r") : NULL;
}

intptr_t CreateFile(const uint16_t *name, uint32_t access, uint32_t share, void *security,
	uint32_t creation, uint32_t flags, void *template_file)
{
	static const char device[] = "INT1:";
	FILE *board;
	int i, readable;

	for (i = 0; device[i] && name[i] == device[i]; i++)
		;
	if (device[i] || name[i] || !(board = open_board()))
		return INVALID_HANDLE_VALUE;
	getc(board);
	readable = !ferror(board);
	fclose(board);
	if (!readable)
		return INVALID_HANDLE_VALUE;
	is_open = 1;
	return INT15_HANDLE;
}

int DeviceIoControl(intptr_t device, uint32_t code, void *in, uint32_t in_size, void *out,
	uint32_t out_size, uint32_t *returned, void *overlapped)
{
	registers regs = { 0 }, answer;
	unsigned int ax, value[5];
	char line[256];
	int ok = 0;
	FILE *board;

	if (in_size >= sizeof regs)
		memcpy(&regs, in, sizeof regs);
	if (device == INT15_HANDLE && is_open && code == IOCTL_INT15 && in_size >= sizeof regs
		&& out_size >= sizeof regs && (board = open_board()))
	{
		while (!ok && fgets(line, sizeof line, board))
			ok = line[0] != '#' && sscanf(line, "%x %x %x %x %x %x", &ax, &value[0], &value[1],
				&value[2], &value[3], &value[4]) == 6 && ax == regs.ax;
		fclose(board);
	}
	fprintf(stderr, "Int15 ax=%04X bx=%04X cx=%04X dx=%04X di=%04X: %s\n",
		regs.ax, regs.bx, regs.cx, regs.dx, regs.di, ok ? "ok" : "failed");
	if (!ok)
		return 0;
	answer.ax = value[0];
	answer.bx = value[1];
	answer.cx = value[2];
	answer.dx = value[3];
	answer.di = value[4];
	memcpy(out, &answer, sizeof answer);
	if (returned)
		*returned = sizeof answer;
	return 1;
}

int CloseHandle(intptr_t handle)
{
	if (handle != INT15_HANDLE || !is_open)
		return 0;
	is_open = 0;
	return 1;
}

void Sleep(uint32_t milliseconds)
{
	usleep(milliseconds * 1000);
}
