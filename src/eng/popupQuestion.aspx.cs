/*
 * Fills public fields for a question popup from the questionId route value. These are a
 * description with line breaks turned into <br>, an image path, an absolute audio file URL, and
 * question text built from up to five parts. The mime type is always mp3. Fields are reset at the
 * start of each request, so the markup sees empty values when no question matches.
 */
using System;
using VQData;
using VQModel;
using BRARALOR.eng.code;

namespace BRARALOR.eng
{
    public partial class popupQuestion : System.Web.UI.Page
    {
        public int questionId;
        public string description;
        public string question;
        public string images;
        public string mime;
        public string file;

        protected void Page_Load(object sender, EventArgs e)
        {
            questionId = 0;
            description = string.Empty;
            question = string.Empty;
            images = string.Empty;
            mime = "mp3";
            file = string.Empty;
            if (RouteData.Values["questionId"] != null)
            {
                string Id = RouteData.Values["questionId"].ToString();

                // A route value such as 12_listening keeps only the part before the first
                // underscore, giving 12. An underscore at position 0 is left in place, so the
                // parse fails and questionId stays 0.
                if (Id.IndexOf("_") > 0)
                {
                    Id = Id.Remove(Id.IndexOf("_"), Id.Length - Id.IndexOf("_"));
                }

                int.TryParse(Id, out questionId);
            }

            if (questionId > 0)
            {


                string Domain = "http://" + System.Web.HttpContext.Current.Request.Url.Authority;
                UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
                eng_question _eng_question = ui.Get<eng_question>(q => q.question_id.Equals(questionId));
                if (_eng_question != null)
                {
                    description     = !string.IsNullOrEmpty(_eng_question.description) ? _eng_question.description.Replace("\n", "<br>") : "";

                    if(!string.IsNullOrEmpty(_eng_question.images))
                    {
                        // images stays empty when the question has none.
                        images = _eng_question.images;
                    }

                    if (!string.IsNullOrEmpty(_eng_question.files))
                    {
                        file        = Domain + _eng_question.files;
                    }

                    mime            = "mp3";
                    // Each non-empty part from question2 to question5 is formatted with the same
                    // question id and appended after a <br>; an empty part adds no separator.
                    question        = QuestionRender.Format(_eng_question.question, _eng_question.question_id.ToString());
                    if(!string.IsNullOrEmpty(_eng_question.question2))
                    {
                        question += "<br>";
                        question += QuestionRender.Format(_eng_question.question2, _eng_question.question_id.ToString());
                    }

                    if (!string.IsNullOrEmpty(_eng_question.question3))
                    {
                        question += "<br>";
                        question += QuestionRender.Format(_eng_question.question3, _eng_question.question_id.ToString());
                    }

                    if (!string.IsNullOrEmpty(_eng_question.question4))
                    {
                        question += "<br>";
                        question += QuestionRender.Format(_eng_question.question4, _eng_question.question_id.ToString());
                    }

                    if (!string.IsNullOrEmpty(_eng_question.question5))
                    {
                        question += "<br>";
                        question += QuestionRender.Format(_eng_question.question5, _eng_question.question_id.ToString());
                    }
                }

                ui.Dispose();
            }
        }
    }
}
