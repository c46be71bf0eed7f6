/*
 * Exposes a class whose property returns two fixed strings.
 */
namespace DevExpress.UserSkins {
    public class COv6 {
        public COv6() {
        }

        public string[] SkinInfo1 {
            get {
                // A new array is built on each read, so a caller's changes never carry over.
                return new string[2] {"ClinicOffice v6", "clinicoffice v6."};
            }
        }
    }
}
