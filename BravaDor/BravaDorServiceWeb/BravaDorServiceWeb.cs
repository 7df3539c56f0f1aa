namespace BravaDor.BravaDorServiceWeb
{
    using BravaDor.Data;
    using System;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;


    public static class DonneesConnexion
    {
        private static string Dev = "https://192.168.100.28:50000/BravaDorService/BravaDorService";
        private static string DEMO = "https://sr.app-service.example:400/BravaDorService/BravaDorService";
        private static string Raldavia = "https://sr.app-service.example:41000/BravaDorService/BravaDorService";
        private static string Teldalin = "https://sr.app-service.example:41001/BravaDorService/BravaDorService";
        private static string Soldemex = "https://sr.app-service.example:41002/BravaDorService/BravaDorService";
        private static string Valbevia = "https://sr.app-service.example:41003/BravaDorService/BravaDorService";
        private static string Evrinix = "https://sr.app-service.example:41004/BravaDorService/BravaDorService";
        private static string TALLERA = "https://sr.app-service.example:41005/BravaDorService/BravaDorService";
        private static string Braranex = "https://sr.app-service.example:41006/BravaDorService/BravaDorService";
        private static string Obtador = "https://sr.app-service.example:41007/BravaDorService/BravaDorService";
        private static string Gallefen = "https://sr.app-service.example:41008/BravaDorService/BravaDorService";
        private static string Prirevik = "https://sr.app-service.example:41009/BravaDorService/BravaDorService";
        private static string TALLERA903 = "https://sr.app-service.example:41010/BravaDorService/BravaDorService";
        private static string Beau = "https://sr.app-service.example:41011/BravaDorService/BravaDorService";
        private static string GARTENIX = "https://sr.app-service.example:41012/BravaDorService/BravaDorService";
        private static string Obvodex = "https://sr.app-service.example:41013/BravaDorService/BravaDorService";
        private static string PRIDANIA = "https://sr.app-service.example:41014/BravaDorService/BravaDorService";
        private static string SelleVan = "https://sr.app-service.example:41015/BravaDorService/BravaDorService";
        private static string T2L = "https://sr.app-service.example:41016/BravaDorService/BravaDorService";
        private static string PelleTia = "https://sr.app-service.example:41017/BravaDorService/BravaDorService";
        private static string TelviLin = "https://sr.app-service.example:41018/BravaDorService/BravaDorService";
        private static string Trix = "https://sr.app-service.example:41019/BravaDorService/BravaDorService";
        private static string TORTEVO = "https://sr.app-service.example:41020/BravaDorService/BravaDorService";
        private static string BRADAREN = "https://sr.app-service.example:41021/BravaDorService/BravaDorService";
        private static string RALRANIX = "https://sr.app-service.example:41022/BravaDorService/BravaDorService";
        private static string NARU = "https://sr.app-service.example:41023/BravaDorService/BravaDorService";
        private static string SASU = "https://sr.app-service.example:41024/BravaDorService/BravaDorService";
        private static string HINA = "https://sr.app-service.example:41025/BravaDorService/BravaDorService";
        private static string MANO = "https://sr.app-service.example:41026/BravaDorService/BravaDorService";
        private static string PAPR = "https://sr.app-service.example:41027/BravaDorService/BravaDorService";
        private static string KRAK = "https://sr.app-service.example:41028/BravaDorService/BravaDorService";
        private static string FERE = "https://sr.app-service.example:41029/BravaDorService/BravaDorService";
        private static string HYPE_TEST = "https://sr.app-service.example:41030/BravaDorService/BravaDorService";
        private static string MIDO = "https://sr.app-service.example:41031/BravaDorService/BravaDorService";
        private static string IZUK = "https://sr.app-service.example:41032/BravaDorService/BravaDorService";
        private static string SHOT = "https://sr.app-service.example:41033/BravaDorService/BravaDorService";
        private static string BAKU = "https://sr.app-service.example:41034/BravaDorService/BravaDorService";
        private static string KENS = "https://sr.app-service.example:41035/BravaDorService/BravaDorService";
        private static string JUJU = "https://sr.app-service.example:41036/BravaDorService/BravaDorService";
        private static string GRAV = "https://sr.app-service.example:41037/BravaDorService/BravaDorService";
        private static string KIRI = "https://sr.app-service.example:41038/BravaDorService/BravaDorService";
        private static string HITA = "https://sr.app-service.example:41039/BravaDorService/BravaDorService";
        private static string WARH = "https://sr.app-service.example:41040/BravaDorService/BravaDorService";

        public static EndpointAddress EndP
        {
            get
            {
                var EndP =  "";

                switch (DataApp.CodeClient.ToUpper().Trim())
                {
                    case "CORD-315184":
                        EndP = Teldalin;
                        break;
                    case "TALLERA-2051919":
                        EndP = TALLERA;
                        break;
                    case "ROUS-18152119":
                        EndP = Soldemex;
                        break;
                    case "CAPR-311618":
                        EndP = Valbevia;
                        break;
                    case "DEMO-451315":
                        EndP = DEMO;
                        break;
                   case "BRUN-2182114":
                        EndP = Braranex;
                        break;
                    case "DEV-TALLERA":
                        EndP = Dev;
                        break;
                    case "GARS-711819":
                        EndP = Evrinix;
                        break;
                    case "NAUL-1412112":
                        EndP = Raldavia;
                        break;
                    case "BIBE-2925":
                        EndP = Obtador;
                        break;
                    case "AMBR-113218":
                        EndP = Prirevik;
                        break;
                    case "PRES-1618519":
                        EndP = TALLERA903;
                        break;
                    case "LOCA-121531":
                        EndP = Gallefen;
                        break;
                    case "BEAU-25121":
                        EndP = Beau;
                        break;
                    case "GARTENIX-18211612":
                        EndP = GARTENIX;
                        break;
                    case "LAUR-1212118":
                        EndP = Obvodex;
                        break;
                    case "PRIDANIA-21120":
                        EndP = PRIDANIA;
                        break;
                    case "TRLG-2018127":
                        EndP = SelleVan;
                        break;
                    case "T2L-20212":
                        EndP = T2L;
                        break;
                    case "CCS-3319":
                        EndP = PelleTia;
                        break;
                    case "WANN-2311414":
                        EndP = TelviLin;
                        break;
                    case "TRIX-2018924":
                        EndP = Trix;
                        break;
                    case "TORTEVO-16620":
                        EndP = TORTEVO;
                        break;
                    case "BRADAREN-22412":
                        EndP = BRADAREN;
                        break;
                    case "RALRANIX-31291":
                        EndP = RALRANIX;
                        break;
                    case "NARU-1411821":
                        EndP = NARU;
                        break;
                    case "SASU-1911921":
                        EndP = SASU;
                        break;
                    case "HINA-89141":
                        EndP = HINA;
                        break;
                    case "MANO-1311415":
                        EndP = MANO;
                        break;
                    case "PAPR-1611618":
                        EndP = PAPR;
                        break;
                    case "KRAK-1118111":
                        EndP = KRAK;
                        break;
                    case "FERE-65185":
                        EndP = FERE;
                        break;
                    case "MIDO-139415":
                        EndP = MIDO;
                        break;
                    case "IZUK-9262111":
                        EndP = IZUK;
                        break;
                    case "SHOT-1981520":
                        EndP = SHOT;
                        break;
                    case "BAKU-211121":
                        EndP = BAKU;
                        break;
                    case "KENS-1151419":
                        EndP = KENS;
                        break;
                    case "JUJU-10211021":
                        EndP = JUJU;
                        break;
                    case "GRAV-718122":
                        EndP = GRAV;
                        break;
                    case "KIRI-119189":
                        EndP = KIRI;
                        break;
                    case "HITA-89201":
                        EndP = HITA;
                        break;
                    case "WARH-231188":
                        EndP = WARH;
                        break;
                    case "HYPE-TEST":
                        EndP = HYPE_TEST;
                        break;
                    default:
                        EndP = null;
                        break;
                }

                return new EndpointAddress(EndP);
            }

        }

        public static BasicHttpBinding Bind
        {
            get
            {
                BasicHttpBinding Bind = new BasicHttpBinding();
                Bind.ReceiveTimeout = TimeSpan.FromMinutes(2);
                Bind.CloseTimeout = TimeSpan.FromMinutes(2);
                Bind.OpenTimeout = TimeSpan.FromMinutes(2);
                Bind.SendTimeout = TimeSpan.FromMinutes(2);
                Bind.Security.Mode = BasicHttpSecurityMode.Transport;
                return Bind;
            }
        }

        public static BasicHttpBinding BindDlApp
        {
            get
            {
                BasicHttpBinding Bind = new BasicHttpBinding();
                Bind.ReceiveTimeout = TimeSpan.FromMinutes(7);
                Bind.CloseTimeout = TimeSpan.FromMinutes(7);
                Bind.OpenTimeout = TimeSpan.FromMinutes(7);
                Bind.SendTimeout = TimeSpan.FromMinutes(7);
                Bind.Security.Mode = BasicHttpSecurityMode.Transport;
                return Bind;
            }
        }

    }

	[DebuggerStepThrough()]
	[GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "BravaDorApp", Namespace = "http://schemas.datacontract.org/2004/07/QueryResultModel")]
    public class BravaDorApp
    {

        private byte[] ApkAppField;

        private System.DateTime DateAppField;

        private string ExtensionField;

        private string NomAppField;

        private string NomCompletField;

        private string TypeOSField;

        private string VersionAppField;

        [DataMember]
        public byte[] ApkApp
        {
            get
            {
                return this.ApkAppField;
            }
            set
            {
                this.ApkAppField = value;
            }
        }

        [DataMember]
        public System.DateTime DateApp
        {
            get
            {
                return this.DateAppField;
            }
            set
            {
                this.DateAppField = value;
            }
        }

        [DataMember]
        public string Extension
        {
            get
            {
                return this.ExtensionField;
            }
            set
            {
                this.ExtensionField = value;
            }
        }

        [DataMember]
        public string NomApp
        {
            get
            {
                return this.NomAppField;
            }
            set
            {
                this.NomAppField = value;
            }
        }

        [DataMember]
        public string NomComplet
        {
            get
            {
                return this.NomCompletField;
            }
            set
            {
                this.NomCompletField = value;
            }
        }

        [DataMember]
        public string TypeOS
        {
            get
            {
                return this.TypeOSField;
            }
            set
            {
                this.TypeOSField = value;
            }
        }

        [DataMember]
        public string VersionApp
        {
            get
            {
                return this.VersionAppField;
            }
            set
            {
                this.VersionAppField = value;
            }
        }
    }
}
