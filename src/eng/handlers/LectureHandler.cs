/*
 * Serves a lecture's exercises and questions to the client and grades submitted answers against
 * the stored keys. ProcessRequest reads four request parameters (view_excercise, view_question,
 * result_question, result_excercise) and runs every branch whose parameter is non-empty, so one
 * request can trigger several outputs. The view branches load an active eng_lecture and turn its
 * rows into lists of string dictionaries, and questions of multi-part formats are split into
 * sub-items whose ids end in _1 to _5. The grading branches rebuild the same ids through
 * ViewAnswerQuestion or ViewAnswerExcercise, pair them with the submitted items and mark each one
 * True or False. Each list is handed to a new UILayer's RenderWrite, and that UILayer is disposed
 * straight afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Routing;
using VQData;
using VQModel;
using BRARALOR.eng.code;
using System.Web.Script.Serialization;
using System.IO;
namespace BRARALOR.eng.handlers
{
    /// <summary>
    /// Is both the route handler and the HTTP handler. GetHttpHandler returns this same instance,
    /// so every request routed through it shares the serializer field.
    /// </summary>
    public class LectureHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>
        /// Parses the JSON arrays posted in result_question and result_excercise into lists of
        /// string-to-string dictionaries.
        /// </summary>
        private JavaScriptSerializer serializer = new JavaScriptSerializer();

        /// <summary>
        /// The four checks below are independent ifs, not else-ifs. They run in this order: view
        /// exercise, view question, grade questions, grade exercises. A request that carries
        /// several of these parameters gets each matching output, one after another.
        /// </summary>
        public void ProcessRequest(System.Web.HttpContext context)
        {
            //#view excercise
            string viewExcercise = context.Request["view_excercise"];
            // The value of view_excercise is only tested for presence. The lecture to show comes
            // from the separate Id parameter.
            if (!string.IsNullOrEmpty(viewExcercise))
            {
                string Id = context.Request["Id"];
                if (!string.IsNullOrEmpty(Id))
                {
                    int Num = 0;
                    // A non-numeric Id makes TryParse fail and leaves Num at 0, so ViewExcercise
                    // is still called, with lecture id 0.
                    int.TryParse(Id, out Num);
                    this.ViewExcercise(Num);
                }
            }

            //#view question
            string viewQuestion = context.Request["view_question"];
            // Works like the exercise view: the value only needs to be present, and a non-numeric
            // Id becomes 0 before ViewQuestion is called.
            if (!string.IsNullOrEmpty(viewQuestion))
            {
                string Id = context.Request["Id"];
                if (!string.IsNullOrEmpty(Id))
                {
                    int Num = 0;
                    int.TryParse(Id, out Num);
                    this.ViewQuestion(Num);
                }
            }

            //#Question
            string resultQuestion = context.Request["result_question"];
            // Question grading needs no Id. The answer key is built from every eng_question row,
            // and submitted items are matched to it by question_id alone.
            if (!string.IsNullOrEmpty(resultQuestion))
            {
                // The body must be a JSON array of objects with string values, for example
                // [{"question_id":"12_1","answer":"b"}]. Each object must have a question_id key,
                // or the indexer below throws KeyNotFoundException.
                List<Dictionary<string, string>> user_result_question_list = serializer.Deserialize<List<Dictionary<string, string>>>(resultQuestion);
                // The keys use the same ids ViewQuestion produces, with bare ids for single
                // questions and suffixed ids for multi-part ones, so a submitted "12_2" can find
                // its key entry.
                List<Dictionary<string, string>> answer_array = this.ViewAnswerQuestion();
                List<Dictionary<string, string>> result_array = new List<Dictionary<string, string>>();
                // One result entry is produced per submitted item, in the order it was submitted,
                // whether or not a key entry matches.
                foreach (Dictionary<string, string> item1 in user_result_question_list)
                {
                    Dictionary<string, string> result_value = new Dictionary<string, string>();
                    result_value.Add("question_id", item1["question_id"]);
                    // A missing answer counts as an empty selection instead of an error, so
                    // unanswered items still show up in the output.
                    if (item1.Keys.Contains("answer"))
                    {
                        result_value.Add("selected", item1["answer"]);
                    }
                    else
                    {
                        result_value.Add("selected", "");
                    }
                    // The whole key list is scanned for each submitted item. With n submissions
                    // and m key entries this costs n times m comparisons.
                    foreach (Dictionary<string, string> item2 in answer_array)
                    {
                        // The ids are matched as exact strings. "12_1" matches only "12_1", never
                        // "12" or "12_10".
                        if (item2["question_id"].Equals(item1["question_id"]))
                        {
                            // A submitted id should match at most one key entry. A second match
                            // would Add "answer" and "result" to the same dictionary again, and
                            // Dictionary.Add throws on a duplicate key.
                            result_value.Add("answer", item2["answer"]);
                            // The whole key dictionary (question_id plus the trimmed, lowercased
                            // answer) is compared with the whole submitted dictionary. The outcome
                            // is stored as the strings "True" or "False", not as a bool.
                            if (CompareResult.DictionaryEqual(item2, item1))
                            {
                                result_value.Add("result", "True");
                            }
                            else
                            {
                                result_value.Add("result", "False");
                            }
                        }
                    }
                    // If no key entry matched, this item carries only question_id and selected,
                    // with no answer or result key.
                    result_array.Add(result_value);
                }
                // Grading creates its own UILayer just for output, because ViewAnswerQuestion has
                // already disposed the one it used to read the key.
                UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
                uiLayer.RenderWrite(result_array);
                uiLayer.Dispose();
            }


            //#Excercise
            string resultExcercise = context.Request["result_excercise"];
            // Exercise grading needs both the JSON body and an Id. The Id selects which lecture's
            // exercises form the answer key.
            if (!string.IsNullOrEmpty(resultExcercise))
            {

                string Id = context.Request["Id"];
                if (!string.IsNullOrEmpty(Id))
                {
                    int Num = 0;
                    // If Id is not a number, Num stays 0, and the key is built from the exercises
                    // whose lecture_id equals 0.
                    int.TryParse(Id, out Num);
                    // Each submitted object must contain excercise_id. The answer key is optional
                    // and defaults to an empty selection.
                    List<Dictionary<string, string>> user_result_excercise_list = serializer.Deserialize<List<Dictionary<string, string>>>(resultExcercise);
                    // Unlike the view, this key is filtered only by lecture_id and does not check
                    // that the lecture is active.
                    List<Dictionary<string, string>> answer_array = this.ViewAnswerExcercise(Num);
                    List<Dictionary<string, string>> result_array = new List<Dictionary<string, string>>();
                    // Mirrors the question loop above, keyed by excercise_id. The same rules
                    // apply: results are the strings "True" or "False", only one key entry may
                    // match each id, and an unmatched item gets no answer or result.
                    foreach (Dictionary<string, string> item1 in user_result_excercise_list)
                    {
                        Dictionary<string, string> result_value = new Dictionary<string, string>();
                        result_value.Add("excercise_id", item1["excercise_id"]);
                        if (item1.Keys.Contains("answer"))
                        {
                            result_value.Add("selected", item1["answer"]);
                        }
                        else
                        {
                            result_value.Add("selected", "");
                        }
                        // Matching compares excercise_id as strings, so a submitted id must be the
                        // plain integer text that ToString produced in ViewAnswerExcercise.
                        foreach (Dictionary<string, string> item2 in answer_array)
                        {
                            if (item2["excercise_id"].Equals(item1["excercise_id"]))
                            {
                                result_value.Add("answer", item2["answer"]);
                                if (CompareResult.DictionaryEqual(item2, item1))
                                {
                                    result_value.Add("result", "True");
                                }
                                else
                                {
                                    result_value.Add("result", "False");
                                }
                            }
                        }
                        result_array.Add(result_value);
                    }
                    // The graded list is passed to a new UILayer, which is disposed right after
                    // RenderWrite.
                    UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
                    uiLayer.RenderWrite(result_array);
                    uiLayer.Dispose();
                }

            }

        }


        /// <summary>
        /// Lists the exercises of one lecture. The lecture must exist and be active; otherwise an
        /// empty list is still rendered, so the client always gets a reply.
        /// </summary>
        private void ViewExcercise(int Id)
        {
            List<Dictionary<string, string>> excercise_list = new List<Dictionary<string, string>>();
            UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
            // The lecture is looked up by both id and active flag. An inactive lecture is treated
            // the same as a missing one.
            eng_lecture lecture = uiLayer.Get<eng_lecture>(l => l.lecture_id.Equals(Id) && l.active.Equals(true));
            if (lecture != null)
            {
                // The exercises are filtered by the lecture's id. The query runs lazily during the
                // foreach, while uiLayer is still open.
                IQueryable<eng_excercise> excercise_iqueryable = uiLayer.List<eng_excercise>().Where(e => e.lecture_id.Equals(lecture.lecture_id));
                foreach (eng_excercise excercise in excercise_iqueryable)
                {
                    Dictionary<string, string> excercise_value = new Dictionary<string, string>();

                    string excercise_id = excercise.excercise_id.ToString();
                    string question = excercise.question;
                    string images = excercise.images;
                    string mp3 = excercise.files;
                    string extension_mp3 = Path.GetExtension(excercise.files ?? "").Replace(".", "");
                    string explain = excercise.explain;
                    // A null or empty description becomes "", and newlines become <br>. For
                    // example, "Line A\nLine B" becomes "Line A<br>Line B".
                    string description = !string.IsNullOrEmpty(excercise.description) ? excercise.description.Replace("\n", "<br>") : "";

                    excercise_value.Add("excercise_id", excercise_id);
                    // The exercise text goes through QuestionRender.Format together with this
                    // exercise's id. The id is the same one stored under excercise_id and later
                    // matched by the grader.
                    excercise_value.Add("question", QuestionRender.Format(question, excercise_id));
                    excercise_value.Add("images", images);
                    excercise_value.Add("files", mp3);
                    excercise_value.Add("explain", explain);
                    excercise_value.Add("description", description);

                    if (!excercise_list.Contains(excercise_value))
                    {
                        excercise_list.Add(excercise_value);
                    }
                }
            }
            // Rendering and disposal happen after the if, so the same path handles an empty
            // result.
            uiLayer.RenderWrite(excercise_list);
            uiLayer.Dispose();
        }

        /// <summary>
        /// Lists the questions attached to an active lecture, flattening each one into one or more
        /// client items depending on its format. The sub-item ids built here must stay in step with
        /// those built in ViewAnswerQuestion, or grading will not find a key.
        /// </summary>
        private void ViewQuestion(int Id)
        {
            string current = "http://" + HttpContext.Current.Request.Url.Authority;
            List<Dictionary<string, string>> question_list = new List<Dictionary<string, string>>();
            UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
            eng_lecture lecture = uiLayer.Get<eng_lecture>(l => l.lecture_id.Equals(Id) && l.active.Equals(true));
            if (lecture != null)
            {
                // lecture.question_id holds a comma-separated id list. RemoveEmptyEntries drops
                // blanks, so "4,9," gives ["4","9"]. Surrounding spaces are not trimmed, and " 9"
                // would not match below.
                string[] question_array = lecture.question_id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                // Each question's integer id is compared as text with the list. The output follows
                // the query's order, not the order of ids in the list.
                IQueryable<eng_question> question_iqueryable = uiLayer.List<eng_question>().Where(q => question_array.Contains(q.question_id.ToString()));
                foreach (eng_question question in question_iqueryable)
                {
                    string question_id = question.question_id.ToString();
                    string images = question.images;
                    string mp3 = question.files;
                    string extension_mp3 = Path.GetExtension(question.files ?? "").Replace(".", "");
                    string explain = question.explain;
                    string media = question.media;
                    // Only a non-empty media path gets the base prefix. Null or empty values pass
                    // through unchanged.
                    if (!string.IsNullOrEmpty(media))
                    {
                        media = current + media;
                    }
                    // format is trimmed because the switch matches exact literals. A value that
                    // matches no case adds nothing to the list, and that question is silently left
                    // out.
                    string format = question.format.Trim();
                    switch (format)
                    {
                        // These two formats yield a single item with the bare id. images and mp3
                        // are always present, as "" when empty, so the client sees the same keys
                        // every time.
                        case "Photos":
                        case "QuestionResponse":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();

                                question1.Add("question_id", question_id);
                                question1.Add("question", QuestionRender.Format(question.question, question_id));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                if (!string.IsNullOrEmpty(images))
                                {
                                    question1.Add("images", images);
                                }
                                else
                                {
                                    question1.Add("images", "");
                                }
                                // Only a non-empty file path is made absolute. An empty one stays
                                // "" instead of becoming the bare base URL.
                                if (!string.IsNullOrEmpty(mp3))
                                {
                                    question1.Add("mp3", current + mp3);
                                }
                                else
                                {
                                    question1.Add("mp3", "");
                                }
                                question_list.Add(question1);
                                break;
                            }
                        // These formats are split into three items with ids like "12_1", "12_2"
                        // and "12_3", which take their text from question, question2 and
                        // question3. Only the first item carries explain, media and a real mp3.
                        // The other two get an empty explain and an empty mp3.
                        case "Conversations":
                        case "Talks":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();
                                Dictionary<string, string> question2 = new Dictionary<string, string>();
                                Dictionary<string, string> question3 = new Dictionary<string, string>();

                                // The suffixed id goes both into question_id and into
                                // QuestionRender.Format, so the rendered question and the grading
                                // key use the same id.
                                question1.Add("question_id", question_id + "_1");
                                question1.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                if (string.IsNullOrEmpty(mp3))
                                {
                                    question1.Add("mp3", "");
                                }
                                else
                                {
                                    question1.Add("mp3", current + mp3);
                                }
                                question_list.Add(question1);

                                // The second and third parts leave out the media key entirely, so
                                // the client must read shared media from the "_1" item.
                                question2.Add("question_id", question_id + "_2");
                                question2.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                question2.Add("format", format);
                                question2.Add("explain", "");
                                question2.Add("mp3", "");
                                question_list.Add(question2);

                                question3.Add("question_id", question_id + "_3");
                                question3.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                question3.Add("format", format);
                                question3.Add("explain", "");
                                question3.Add("mp3", "");
                                question_list.Add(question3);
                                break;
                            }
                        // A single item with the bare id. It has no images or mp3 keys, unlike
                        // Photos and QuestionResponse.
                        case "IncompleteSentences":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();

                                question1.Add("question_id", question_id);
                                question1.Add("question", QuestionRender.Format(question.question, question_id));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                question_list.Add(question1);
                                break;
                            }
                        // Three parts like Conversations and Talks, but no part has an mp3 key.
                        // Only part one carries explain and media.
                        case "TextCompletion":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();
                                Dictionary<string, string> question2 = new Dictionary<string, string>();
                                Dictionary<string, string> question3 = new Dictionary<string, string>();

                                question1.Add("question_id", question_id + "_1");
                                question1.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                question_list.Add(question1);

                                question2.Add("question_id", question_id + "_2");
                                question2.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                question2.Add("format", format);
                                question2.Add("explain", string.Empty);
                                question_list.Add(question2);

                                question3.Add("question_id", question_id + "_3");
                                question3.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                question3.Add("format", format);
                                question3.Add("explain", string.Empty);
                                question_list.Add(question3);
                                break;
                            }

                        // Split into four parts, "_1" to "_4", from question through question4.
                        // The passage goes on part one as description.
                        case "ReadingComprehensionSingle":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();
                                Dictionary<string, string> question2 = new Dictionary<string, string>();
                                Dictionary<string, string> question3 = new Dictionary<string, string>();
                                Dictionary<string, string> question4 = new Dictionary<string, string>();

                                question1.Add("question_id", question_id + "_1");
                                question1.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                // Newlines become <br/> (the exercise view uses <br>). description
                                // is read without a null check, so it must be set for
                                // reading-comprehension questions.
                                question1.Add("description", question.description.Replace("\n", "<br/>"));
                                question_list.Add(question1);

                                question2.Add("question_id", question_id + "_2");
                                question2.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                question2.Add("format", format);
                                question2.Add("explain", string.Empty);
                                question_list.Add(question2);

                                question3.Add("question_id", question_id + "_3");
                                question3.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                question3.Add("format", format);
                                question3.Add("explain", string.Empty);
                                question_list.Add(question3);

                                question4.Add("question_id", question_id + "_4");
                                question4.Add("question", QuestionRender.Format(question.question4, question_id + "_4"));
                                question4.Add("format", format);
                                question4.Add("explain", string.Empty);
                                question_list.Add(question4);
                                break;
                            }

                        // Split into five parts, "_1" to "_5", from question through question5. As
                        // with the single form, only part one carries explain, media and the
                        // description.
                        case "ReadingComprehensionDouble":
                            {
                                Dictionary<string, string> question1 = new Dictionary<string, string>();
                                Dictionary<string, string> question2 = new Dictionary<string, string>();
                                Dictionary<string, string> question3 = new Dictionary<string, string>();
                                Dictionary<string, string> question4 = new Dictionary<string, string>();
                                Dictionary<string, string> question5 = new Dictionary<string, string>();


                                question1.Add("question_id", question_id + "_1");
                                question1.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                question1.Add("format", format);
                                question1.Add("explain", explain);
                                question1.Add("media", media);
                                question1.Add("description", question.description.Replace("\n", "<br/>"));
                                question_list.Add(question1);

                                question2.Add("question_id", question_id + "_2");
                                question2.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                question2.Add("format", format);
                                question2.Add("explain", string.Empty);
                                question_list.Add(question2);

                                question3.Add("question_id", question_id + "_3");
                                question3.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                question3.Add("format", format);
                                question3.Add("explain", string.Empty);
                                question_list.Add(question3);

                                question4.Add("question_id", question_id + "_4");
                                question4.Add("question", QuestionRender.Format(question.question4, question_id + "_4"));
                                question4.Add("format", format);
                                question4.Add("explain", string.Empty);
                                question_list.Add(question4);

                                question5.Add("question_id", question_id + "_5");
                                question5.Add("question", QuestionRender.Format(question.question5, question_id + "_5"));
                                question5.Add("format", format);
                                question5.Add("explain", string.Empty);
                                question_list.Add(question5);
                                break;
                            }

                    }


                }
            }
            // An empty list is still rendered when the lecture is missing or inactive, or when
            // none of its ids match a question.
            uiLayer.RenderWrite(question_list);
            uiLayer.Dispose();
        }

        /// <summary>
        /// Builds the grading key for questions. It reads every eng_question row, not just one
        /// lecture's, and emits the same bare or suffixed ids ViewQuestion produces. Each answer is
        /// trimmed and lowercased, so " B " is stored as "b".
        /// </summary>
        private List<Dictionary<string, string>> ViewAnswerQuestion()
        {
            List<Dictionary<string, string>> answer_list = new List<Dictionary<string, string>>();
            UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
            // uiLayer stays open until the loop ends, because the IQueryable is only enumerated
            // during the foreach.
            IQueryable<eng_question> question_iqueryable = uiLayer.List<eng_question>();
            foreach (eng_question question in question_iqueryable)
            {
                string question_id = question.question_id.ToString();
                // format must be trimmed here just as in ViewQuestion. Otherwise the same stored
                // value could show a question but give it no key, and its submitted items would
                // get no result.
                string format = question.format.Trim();
                switch (format)
                {
                    // The single-item formats use the bare question id and the answer field alone.
                    case "Photos":
                    case "QuestionResponse":
                    case "IncompleteSentences":
                        {
                            Dictionary<string, string> answer1 = new Dictionary<string, string>();
                            answer1.Add("question_id", question_id);
                            // answer must be non-null, because Trim is called on it directly. The
                            // same goes for answer2 through answer5 in the multi-part cases below.
                            answer1.Add("answer", question.answer.Trim().ToLower());
                            answer_list.Add(answer1);
                            break;
                        }
                    // Each of these formats has three parts, so it needs three keys: "_1" from
                    // answer, "_2" from answer2 and "_3" from answer3. That matches the three
                    // items ViewQuestion emits for them.
                    case "Conversations":
                    case "Talks":
                    case "TextCompletion":
                        {
                            Dictionary<string, string> answer1 = new Dictionary<string, string>();
                            answer1.Add("question_id", question_id + "_1");
                            answer1.Add("answer", question.answer.Trim().ToLower());
                            answer_list.Add(answer1);

                            Dictionary<string, string> answer2 = new Dictionary<string, string>();
                            answer2.Add("question_id", question_id + "_2");
                            answer2.Add("answer", question.answer2.Trim().ToLower());
                            answer_list.Add(answer2);

                            Dictionary<string, string> answer3 = new Dictionary<string, string>();
                            answer3.Add("question_id", question_id + "_3");
                            answer3.Add("answer", question.answer3.Trim().ToLower());
                            answer_list.Add(answer3);
                            break;
                        }

                    // Four keys, "_1" to "_4", matching the four items shown for a single-passage
                    // reading question.
                    case "ReadingComprehensionSingle":
                        {
                            Dictionary<string, string> answer1 = new Dictionary<string, string>();
                            answer1.Add("question_id", question_id + "_1");
                            answer1.Add("answer", question.answer.Trim().ToLower());
                            answer_list.Add(answer1);

                            Dictionary<string, string> answer2 = new Dictionary<string, string>();
                            answer2.Add("question_id", question_id + "_2");
                            answer2.Add("answer", question.answer2.Trim().ToLower());
                            answer_list.Add(answer2);

                            Dictionary<string, string> answer3 = new Dictionary<string, string>();
                            answer3.Add("question_id", question_id + "_3");
                            answer3.Add("answer", question.answer3.Trim().ToLower());
                            answer_list.Add(answer3);

                            Dictionary<string, string> answer4 = new Dictionary<string, string>();
                            answer4.Add("question_id", question_id + "_4");
                            answer4.Add("answer", question.answer4.Trim().ToLower());
                            answer_list.Add(answer4);
                            break;
                        }

                    // Five keys, "_1" to "_5", matching the five items shown for a double-passage
                    // reading question.
                    case "ReadingComprehensionDouble":
                        {
                            Dictionary<string, string> answer1 = new Dictionary<string, string>();
                            answer1.Add("question_id", question_id + "_1");
                            answer1.Add("answer", question.answer.Trim().ToLower());
                            answer_list.Add(answer1);

                            Dictionary<string, string> answer2 = new Dictionary<string, string>();
                            answer2.Add("question_id", question_id + "_2");
                            answer2.Add("answer", question.answer2.Trim().ToLower());
                            answer_list.Add(answer2);

                            Dictionary<string, string> answer3 = new Dictionary<string, string>();
                            answer3.Add("question_id", question_id + "_3");
                            answer3.Add("answer", question.answer3.Trim().ToLower());
                            answer_list.Add(answer3);

                            Dictionary<string, string> answer4 = new Dictionary<string, string>();
                            answer4.Add("question_id", question_id + "_4");
                            answer4.Add("answer", question.answer4.Trim().ToLower());
                            answer_list.Add(answer4);

                            Dictionary<string, string> answer5 = new Dictionary<string, string>();
                            answer5.Add("question_id", question_id + "_5");
                            answer5.Add("answer", question.answer5.Trim().ToLower());
                            answer_list.Add(answer5);
                            break;
                        }

                }
            }
            // The key list is plain in-memory dictionaries, so disposing uiLayer before returning
            // leaves it usable by the caller.
            uiLayer.Dispose();
            return answer_list;

        }


        /// <summary>
        /// Builds the exercise grading key for one lecture_id. Each entry pairs excercise_id with
        /// the trimmed, lowercased answer. For example, an exercise 7 with answer " Went " yields
        /// {excercise_id:"7", answer:"went"}.
        /// </summary>
        private List<Dictionary<string, string>> ViewAnswerExcercise(int Id)
        {
            List<Dictionary<string, string>> excercise_list = new List<Dictionary<string, string>>();
            UILayer<EnglishModelDataContext> uiLayer = new UILayer<EnglishModelDataContext>();
            // Only the lecture_id filter applies here. Whether the lecture is active is not
            // checked.
            IQueryable<eng_excercise> excercise_iqueryable = uiLayer.List<eng_excercise>().Where(e => e.lecture_id.Equals(Id));
            foreach (eng_excercise excercise in excercise_iqueryable)
            {
                string excercise_id = excercise.excercise_id.ToString();
                Dictionary<string, string> excercise_item = new Dictionary<string, string>();
                excercise_item.Add("excercise_id", excercise_id);
                // answer is trimmed without a null check, so every exercise in the lecture needs a
                // stored answer.
                excercise_item.Add("answer", excercise.answer.Trim().ToLower());
                excercise_list.Add(excercise_item);
            }
            // Disposed after the foreach has enumerated the query. The returned list is
            // independent of uiLayer.
            uiLayer.Dispose();
            return excercise_list;

        }


        /// <summary>
        /// Returning false tells ASP.NET not to pool this instance for later requests.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The routing layer receives this very object as the request handler, so ProcessRequest
        /// runs on the instance registered for the route.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }


    }
}
