/*
 * Models a vehicle for the web API in two layers. VehicleInformation holds descriptive data: make,
 * model, power, year, VIN and certificate date. Vehicle extends it with an id, a byte-array
 * version, the plate and certificate numbers, and a note. Because Vehicle inherits, Json.NET
 * writes the base and derived properties into one flat JSON object. Neither class validates its
 * values.
 */
using System;
using QuataVik.OnlineBanking.Common.Enums;
using Newtonsoft.Json;

namespace QuataVik.InternetBank.Web.API.Common.Models
{
    public class Vehicle: VehicleInformation
    {
        /// <summary>
        /// Json.NET writes a byte array as a Base64 string and reads it back the same way, so the
        /// client sees text rather than a number array; null is written as null.
        /// </summary>
        private byte[] _Version;
        /// <summary>
        /// Starts at 0 on a new object, since the class has no constructor to set anything else.
        /// </summary>
        private int _Id;
        private string _LicensePlateNumber;
        private string _RegistrationCertificateNumber;
        private string _Note;

        /// <summary>
        /// Version
        /// </summary>
        [JsonProperty(PropertyName = "version")]
        public byte[] Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>
        /// Id of vehicle
        /// </summary>
        [JsonProperty(PropertyName = "id")]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Номер госрегистрации
        /// </summary>
        [JsonProperty(PropertyName = "licensePlateNumber")]
        public string LicensePlateNumber
        {
            get { return _LicensePlateNumber; }
            set { _LicensePlateNumber = value; }
        }

        /// <summary>
        /// Номер свидетельства о регистрации
        /// </summary>
        [JsonProperty(PropertyName = "RegistrationCertificateNumber")]
        public string RegistrationCertificateNumber
        {
            get { return _RegistrationCertificateNumber; }
            set { _RegistrationCertificateNumber = value; }
        }

        /// <summary>
        /// Комментарии
        /// </summary>
        [JsonProperty(PropertyName = "note")]
        public string Note
        {
            get { return _Note; }
            set { _Note = value; }
        }
    }

    /// <summary>
    /// Can be used on its own for vehicle details without an id, version, plate or note; Vehicle
    /// adds those.
    /// </summary>
    public class VehicleInformation
    {
        private string _Make;
        private string _Model;
        /// <summary>
        /// A plain bool, so a body without this key yields false.
        /// </summary>
        private bool _IsMyVehicle;
        /// <summary>
        /// Horsepower is a whole-number int, while the year and certificate date are unparsed
        /// strings, so no format is enforced on them.
        /// </summary>
        private int _EngineHorsepower;
        private string _ManufactureYear;
        private string _Vin;
        /// <summary>
        /// Stored as a string rather than a DateTime, so it passes through in whatever format the
        /// client sends and is never parsed here.
        /// </summary>
        private string _RegistrationCertificateNumberDate;

        /// <summary>
        /// Марка
        /// </summary>
        [JsonProperty(PropertyName = "make")]
        public string Make
        {
            get { return _Make; }
            set { _Make = value; }
        }

        /// <summary>
        /// Модель
        /// </summary>
        [JsonProperty(PropertyName = "model")]
        public string Model
        {
            get { return _Model; }
            set { _Model = value; }
        }

        /// <summary>
        /// Это моя машина
        /// </summary>
        [JsonProperty(PropertyName = "isMyVehicle")]
        public bool IsMyVehicle
        {
            get { return _IsMyVehicle; }
            set { _IsMyVehicle = value; }
        }

        /// <summary>
        /// Мощность л.с.
        /// </summary>
        [JsonProperty(PropertyName = "engineHorsepower")]
        public int EngineHorsepower
        {
            get { return _EngineHorsepower; }
            set { _EngineHorsepower = value; }
        }

        /// <summary>
        /// Год выпуска
        /// </summary>
        [JsonProperty(PropertyName = "manufactureYear")]
        public string ManufactureYear
        {
            get { return _ManufactureYear; }
            set { _ManufactureYear = value; }
        }

        /// <summary>
        /// VIN код
        /// </summary>
        [JsonProperty(PropertyName = "vin")]
        public string Vin
        {
            get { return _Vin; }
            set { _Vin = value; }
        }

        /// <summary>
        /// Дата выдачи св-ва о регистрации
        /// </summary>
        [JsonProperty(PropertyName = "registrationCertificateNumberDate")]
        public string RegistrationCertificateNumberDate
        {
            get { return _RegistrationCertificateNumberDate; }
            set { _RegistrationCertificateNumberDate = value; }
        }
    }
}
