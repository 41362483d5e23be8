// Stand-in for System.Runtime.MemoryFailPoint, which Mono does not implement: it checks the memory
// available (MemAvailable in /proc/meminfo) against the megabytes asked for.
using System;
using System.IO;
using System.Linq;

namespace Rallato.Document.Viewer
{
	public sealed class MemoryFailPoint : IDisposable
	{
		public MemoryFailPoint( int sizeInMegabytes )
		{
			string line = File.ReadLines( "/proc/meminfo" ).First( l => l.StartsWith( "MemAvailable:" ) );
			long availableKB = long.Parse( line.Split( new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries )[1] );
			if ( availableKB / 1024 < sizeInMegabytes )
				throw new InsufficientMemoryException( "Fewer than " + sizeInMegabytes + " MB are available." );
		}

		public void Dispose()
		{
		}
	}
}
