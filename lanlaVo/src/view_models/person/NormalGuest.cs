/*
 * Builds a NormalGuest from a JSON object using the same keys and defaults as Person.makeModel.
 * Absent keys become salutation 0 and empty strings. Because this is a separate static method on
 * NormalGuest, calling it through this type returns a NormalGuest rather than a plain Person.
 */
using Newtonsoft.Json.Linq;


using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.person
{
    public class NormalGuest: Person
    {
        public static NormalGuest makeModel(JObject json)
        {
            // A missing "salutation" gives 0, which flows into FullName through the inherited
            // getter.
            int salutation  = JsonHelper.getInt(json, "salutation", 0);

            string firstname    = JsonHelper.getString(json, "firstname", string.Empty);
            string lastname     = JsonHelper.getString(json, "lastname", string.Empty);
            string area_code    = JsonHelper.getString(json, "area_code", string.Empty);
            string tel          = JsonHelper.getString(json, "tel", string.Empty);
            string email        = JsonHelper.getString(json, "email", string.Empty);



            NormalGuest guest = new NormalGuest
            {
                SalutationId = salutation,
                Firstname = firstname,
                LastName = lastname,
                AreaCode = area_code,
                Tel = tel,
                Email = email
            };


            return guest;
        }

        public NormalGuest() { }
    }
}
