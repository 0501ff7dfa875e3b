/*
 * A stand-in for wininet.dll, the Windows-only library whose InternetGetConnectedState
 * VelvitoUtils.IsConnectedToInternet calls. Under Mono, Velvito.exe.config maps wininet.dll
 * to this library (libwininet.so beside the exe), built by gcc from src/Velvito.csproj.
 *
 * InternetGetConnectedState returns true, with the LAN flag in *description, when a network
 * interface other than loopback is up; otherwise false with no flags.
 */
#include <ifaddrs.h>
#include <net/if.h>
#include <stddef.h>

#define INTERNET_CONNECTION_LAN 0x02

int InternetGetConnectedState(int *description, int reserved)
{
	struct ifaddrs *interfaces, *i;
	int connected = 0;

	*description = 0;
	if (getifaddrs(&interfaces) != 0)
		return 0;
	for (i = interfaces; i != NULL; i = i->ifa_next)
		if ((i->ifa_flags & IFF_UP) && !(i->ifa_flags & IFF_LOOPBACK))
			connected = 1;
	freeifaddrs(interfaces);
	if (connected)
		*description = INTERNET_CONNECTION_LAN;
	return connected;
}
