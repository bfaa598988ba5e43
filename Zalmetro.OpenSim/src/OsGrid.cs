/*
 * Looks up avatars among those a simulator currently tracks, by name, UUID or local ID. The name
 * and UUID searches gather every match and keep the one with the largest LocalID, while the
 * local-ID search takes a single match. Any exception during a search is logged at debug level and
 * turned into a null result, so callers get null both for a miss and for a failure.
 */
using System;
using System.Collections.Generic;
using OpenMetaverse;
using SLog;


namespace Zalmetro.OpenSim
{

	public class OsGrid
	{

		static readonly SLog.Logger Log = SLog.LogManager.GetCurrentClassLogger();

		public OsGrid()
		{



		}


		public static OpenMetaverse.Avatar AvatarByName(GridClient client, string inName)
		{

			// Searches only the client's current simulator, not any other simulator it is
			// connected to.
			return AvatarByName(inName, client.Network.CurrentSim);
		}

		public static OpenMetaverse.Avatar AvatarByName(string inName, Simulator sim)
		{


			OpenMetaverse.Avatar result = null;

			try {

				List<Avatar> foundAvatars = sim.ObjectsAvatars.FindAll((Avatar av) => { return av.Name.Equals(inName); } );

				foreach (Avatar av in foundAvatars) {
					Log.Debug("AvatarByID: Found. ID =  " + av.ID + ", Name = " + av.Name + ", position = " + av.Position + ", localID = " + av.LocalID);
					// Name matching is exact and case-sensitive; for matches with LocalIDs 40 and
					// 57, the avatar with 57 is kept.
					if (result == null || av.LocalID > result.LocalID)
						result = av;
				}


			} catch (Exception e) {

				result = null;
				Log.Debug("Error in AvatarByID");
				Log.Debug(e.ToString());
			}

			return result;
		} 
		
		public static OpenMetaverse.Avatar AvatarByID(UUID inID, Simulator sim)
		{


			OpenMetaverse.Avatar result = null;

			try {

				List<Avatar> foundAvatars = sim.ObjectsAvatars.FindAll((Avatar av) => { return av.ID.Equals(inID); } );

				foreach (Avatar av in foundAvatars) {
					if (result == null || av.LocalID > result.LocalID)
						result = av;
				}

			} catch (Exception e) {

				result = null;
				Log.Debug("Error in AvatarByID");
				Log.Debug(e.ToString());
			}

			return result;
		} 


		public static OpenMetaverse.Avatar AvatarByLocalID(uint inLocalID, Simulator sim)
		{

			OpenMetaverse.Avatar result = null;
			Log.Debug("AvatarByLocalID: inLocalID = " + inLocalID);
			try {


				result = sim.ObjectsAvatars.Find((Avatar av) => { return av.LocalID.Equals(inLocalID); } );

			} catch (Exception e) {

				result = null;
				Log.Debug("Error in AvatarByLocalID");
				Log.Debug(e.ToString());
			}

			return result;
		} 
    }
}
