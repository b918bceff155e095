/*
 * Reads user and question data. It checks a login against stored users, and it turns the stored
 * answers of chosen questions into one dictionary per question. Each method opens its own data
 * context and closes it before returning.
 */
using System.Collections.Generic;
using System.Linq;
using VQData;
using VQModel;


namespace BRARALOR.eng.code
{
    public class EnglishData
    {
        public static bool ValidateUser(string username, string password)
        {
            bool result = false;
            // Both inputs go through Encrypt(true) before the lookup, so they match only stored
            // values in that form; admins and inactive users never pass.
            username = username.Encrypt(true);
            password = password.Encrypt(true);
            var ui = new VQData.UILayer<VQModel.CoreModelDataContext>();
            var user = ui.Get<core_user>(u => u.username == username && u.password.Equals(password) && u.active.Equals(true) && u.isadmin.Equals(false));
            if (user != null)
            {
                result = true;
            }
            ui.Dispose();
            return result;
        }

        public static List<Dictionary<string,string>> ViewAnswerDictionary(List<int> array_id) {
            var data = new List<Dictionary<string,string>>();
            Dictionary<string, string> result = new Dictionary<string, string>();
            using (var db = new EnglishModelDataContext())
            {
                // Ids with no matching question produce no dictionary in the output.
                var query = db.eng_questions.Where(q => array_id.Contains(q.question_id));
                foreach (var item in query)
                {
                    result.Add(item.question_id.ToString(), item.answer);
                }
            }
            foreach (var item in result)
            {
                Dictionary<string, string> it = new Dictionary<string, string>();
                it.Add("question_id", item.Key);
                // Answers containing = are read as key=value pairs, lowercased and trimmed, with
                // the first value kept for a repeated key: "A = Cat; b=dog" for question 5 gives
                // question_id 5, a cat, b dog.
                if (item.Value.Contains("="))
                {
                    // Parts without = are dropped, so a trailing semicolon adds nothing.
                    var array = item.Value.Trim().ToLower().Split(';').Where(s => s.Contains("=")).ToArray();
                    foreach (var ans in array)
                    {
                        var res = ans.Trim().ToLower();
                        var key = res.Substring(0, res.IndexOf("=")).Trim();
                        var value = res.Substring(res.IndexOf("=") + 1).Trim();
                        if (!it.ContainsKey(key))
                        {
                            it.Add(key, value);
                        }
                    }
                    data.Add(it);
                }
                else
                {
                    // Each nonempty part maps to itself: "yes;no;" gives yes yes, no no.
                    var array = item.Value.Trim().ToLower().Split(';').Where(s => !string.IsNullOrEmpty(s)).ToArray();
                    System.Array.ForEach(array, (a) => {
                        it.Add(a, a);
                    });
                    data.Add(it);
                }
                
 
            }
            return data;
        }

    }
}
