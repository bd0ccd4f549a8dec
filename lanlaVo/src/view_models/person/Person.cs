/*
 * Plain person record whose values are filled from JSON by makeModel. FullName is not stored; it
 * is rebuilt by PersonHelper.constructName from SalutationId, LastName and Firstname on every
 * read. String members start as empty strings, so a Person made with the default constructor never
 * exposes null text.
 */
using Newtonsoft.Json.Linq;


using lanlaVo.cs.app.opt.helpers.person;
using lanlaVo.cs.app.opt.helpers.json;

namespace lanlaVo.cs.view_models.person
{
    public class Person
    {

        public int SalutationId { get; set; }


        public string Firstname { get; set; } = string.Empty;
        public string LastName { get; set; } = string.Empty;
        /// <summary>
        /// Read-only and recomputed on each access, so changes to the name parts show up without
        /// any notification here.
        /// </summary>
        public string FullName
        {
            get
            {
                return PersonHelper.constructName(SalutationId, LastName, Firstname);
            }
        }


        public string AreaCode { get; set; } = string.Empty;
        public string Tel { get; set; } = string.Empty;

        public string Email { get; set; } = string.Empty;



		public Person() {}


        /// <summary>
        /// Each key absent from the JSON gets a default: 0 for "salutation", empty for the text
        /// fields. The result is never null.
        /// </summary>
        public static Person makeModel(JObject json)
        {
            int salutation  = JsonHelper.getInt(json, "salutation", 0);

            string firstname    = JsonHelper.getString(json, "firstname", string.Empty);
            string lastname     = JsonHelper.getString(json, "lastname", string.Empty);
            string area_code    = JsonHelper.getString(json, "area_code", string.Empty);
            string tel          = JsonHelper.getString(json, "tel", string.Empty);
            string email        = JsonHelper.getString(json, "email", string.Empty);



            Person person = new Person
            {
                SalutationId = salutation,
                Firstname = firstname,
                LastName = lastname,
                AreaCode = area_code,
                Tel = tel,
                Email = email
            };


            return person;
        }

    }
}
