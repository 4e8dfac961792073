using Newtonsoft.Json;

namespace QuataVik.Cloud.Client.SM
{
	/// <summary>Geo-position representation</summary>
	public class GeoLocation
	{
		/// <summary>Latitude in degrees</summary>
		[JsonProperty("latitude")]
		public double Latitude { get; set; }

		/// <summary>Longitude in degrees</summary>
		[JsonProperty("longitude")]
		public double Longitude { get; set; }

		/// <summary>Accuracy in meters.</summary>
		[JsonProperty("accuracy")]
		public double Accuracy { get; set; }
	}
}
