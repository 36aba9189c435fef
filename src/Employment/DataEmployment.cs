using System;
using System.Collections;
using System.Collections.Generic;

namespace Employment
{
	/// <summary>
	/// The cards and vehicles of the terminal, as ReloadCardsFromDatabase reads them from the
	/// server.
	/// </summary>
	public class DataEmployment
	{
		/// <summary>
		/// One driver card. exit_date MinValue means the driver has not exited.
		/// </summary>
		public class CardInfo
		{
			public string card_id = "", first_name = "", last_name = "";
			public DateTime join_date = DateTime.MinValue, exit_date = DateTime.MinValue;
			public bool outsider;
			public bool has_entry_data;
			public List<string> groups = new List<string>();
		}

		/// <summary>
		/// One vehicle. Id is the vehicle's id on the server, the one the position request needs.
		/// </summary>
		public class VehicleData
		{
			public string Id = "", Number = "", Chassis = "";
		}

		/// <summary>
		/// Of CardInfo.
		/// </summary>
		public ArrayList ListCards = new ArrayList();
		/// <summary>
		/// Of VehicleData.
		/// </summary>
		public ArrayList listVehicle = new ArrayList();

		/// <summary>
		/// The card with this id, or null when there is none.
		/// </summary>
		public CardInfo FindCard(string card_id)
		{
			foreach (CardInfo cardinfo in ListCards)
				if (cardinfo.card_id == card_id)
					return cardinfo;
			return null;
		}

		/// <summary>
		/// "first last", or "last first" when reverse. "" for a null card.
		/// </summary>
		public string DriverName(CardInfo cardinfo, bool reverse)
		{
			if (cardinfo == null)
				return "";
			if (reverse)
				return (cardinfo.last_name + " " + cardinfo.first_name).Trim();
			return (cardinfo.first_name + " " + cardinfo.last_name).Trim();
		}

		/// <summary>
		/// The id of the vehicle with this licence plate, or "" when there is none.
		/// </summary>
		public string GetTrendfireId(string licenseplate)
		{
			foreach (VehicleData vehicle in listVehicle)
				if (vehicle.Number == licenseplate)
					return vehicle.Id;
			return "";
		}
	}
}
