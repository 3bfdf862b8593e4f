/*
 * Defines the GruntMessage named ReconnectionComplete1, which has no fields. Both readers consume
 * nothing, both writers only flush, and any two non-null instances are equal and share the hash of
 * an empty value list.
 */
using GalneZa.Grunt;
using System;

namespace GalneZa.Pebble.GameServerNotifications.Messages
{
	public class ReconnectionComplete : GruntMessage
	{
		private const string FULL_NAME = "ReconnectionComplete1";

		public ReconnectionComplete() : base(FULL_NAME) {}
		public ReconnectionComplete(GruntReader reader) : base(FULL_NAME, reader) {}

		public override void InnerRead(GruntReader reader)
		{
		}

		public override void WriteData(GruntWriter writer)
		{

			writer.Flush();
		}

		public override void InnerReadV1(GruntReader reader, Boolean skipFirst)
		{
		}

		public override void WriteDataV1(GruntWriter writer)
		{

			writer.Flush();
		}

		public override bool Equals(object obj)
		{
			ReconnectionComplete other = obj as ReconnectionComplete;
			if (other != null)
			{
				return this.Equals(other);
			}
			return base.Equals(obj);
		}

		public bool Equals(ReconnectionComplete o)
		{

			// With no fields to compare, only a null o gives false.
			return o != null;
		}
		public override int GetHashCode()
		{
			return StaticComparer.Hash();
		}
	}
}
