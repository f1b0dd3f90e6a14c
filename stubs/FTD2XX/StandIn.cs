// Stand-in for FTDI's FTD2XX.dll: this assembly only carries the native libFTD2XX.so built from ftd2xx.c.
