/*
 * Static helpers that check for an internet connection, compact the Jet database file in place,
 * format a color as text and test whether a folder can be written to.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Runtime.InteropServices;

namespace Elvezo
{
	public class VelvitoUtils
	{
		public VelvitoUtils()
		{
		}

		[DllImport( "wininet.dll" )]
		private extern static bool InternetGetConnectedState( out int Description, int ReservedValue );

		public static bool IsConnectedToInternet()
		{
			int Desc;
			// Only the returned bool is used; the connection flags written to Desc are discarded.
			return InternetGetConnectedState( out Desc, 0 );
		}

		public static void OptimizeDatabase()
		{
			object jro = Activator.CreateInstance( 
				Type.GetTypeFromProgID( "JRO.JetEngine" ) );
			// The engine is released whether or not the compact, copy and delete succeed.
			try
			{
				// Compacts from the live connection into a sibling file named DB_NAME plus "_c",
				// which is then copied over the original and deleted.
				object[] args = new object[]{	DADB.strAccessConn, 
												"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" 
									 			+ Velvito.STARTUP_PATH + "\\" + Velvito.DB_NAME + "_c;"
									 			+ "Jet OLEDB:Engine Type=5" };
				jro.GetType().InvokeMember( 
					"CompactDatabase", 
					BindingFlags.InvokeMethod,  
					null, 
					jro, 
					args );
				File.Copy( Velvito.STARTUP_PATH + "\\" + Velvito.DB_NAME + "_c", 
					Velvito.STARTUP_PATH + "\\" + Velvito.DB_NAME, true );
				File.Delete( Velvito.STARTUP_PATH + "\\" + Velvito.DB_NAME + "_c" );
			}
			finally
			{
				Marshal.ReleaseComObject( jro );
				jro = null;
			}
		}

		public static string ConvertColorARGB( Color c )
		{
			// Alpha is always written as 255; for example, pure red gives "255,255,0,0".
			return "255," + c.R + "," + c.G + "," + c.B;
		}

		internal static bool HasSufficientDirectoryPermissions( string path )
		{
			bool returnValue = true;
			try 
			{ 
				// The path is joined to the file name directly, so it must end with a directory
				// separator; any exception from the create or delete returns false.
				FileStream fs = File.Create( path + "acl.txt" ); 
				fs.Close(); 
				File.Delete( path + "acl.txt" ); 
			} 
			catch 
			{ 
				return false;
			}
							
			return returnValue;
		}
	}
}
