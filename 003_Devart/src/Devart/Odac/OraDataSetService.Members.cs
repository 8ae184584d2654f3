/*
 * Looks up the current schema cached on the connection that the service uses, reading that
 * connection's driver-level object as an OraConnection.
 */
using System;
using Devart.Dac;

namespace Devart.Odac
{
	public partial class OraDataSetService
	{
		/// <summary>The connection's cached current schema (as TCustomOraDataSetService.GetCachedSchemaName).</summary>
		private static string GetCachedSchemaName(OraDataSetService Self)
		{
			return (TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Instance, Self.UsedConnection()) as OraConnection).GetCachedSchema();
		}
	}
}
