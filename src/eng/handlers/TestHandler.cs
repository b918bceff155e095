/*
 * Serves an online English test over HTTP. Depending on which request fields are present, it
 * renders the listening or reading sections of a test, grades a submitted answer sheet, stores a
 * member's score, or flags a question as reported. ProcessRequest checks each field in turn with
 * independent if blocks, so a request carrying several fields runs several branches, and their
 * outputs are written one after another. The rendering methods expand each stored question into
 * items whose ids may carry a suffix such as _1 or _2. ViewAnswer builds its answer key with the
 * same suffix scheme, which is what lets grading match a candidate's item to its correct answer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Routing;
using VQData;
using VQModel;
using System.IO;
using BRARALOR.eng.code;

namespace BRARALOR.eng.handlers
{
    /// <summary>
    /// Acts both as the route handler and as the HTTP handler it hands back, so routing a request
    /// here runs ProcessRequest on this same object.
    /// </summary>
    public class TestHandler : IHttpHandler, IRouteHandler
    {
        /// <summary>
        /// Parses the JSON answer sheet sent in the showresult field; output does not go through it
        /// but through RenderWrite.
        /// </summary>
        JavaScriptSerializer serializer = new JavaScriptSerializer();

        /// <summary>
        /// Every branch needs at least two non-empty fields; a branch whose fields are missing, or
        /// whose lookup finds nothing, writes no response at all.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            string listen = context.Request["view_test_listen"];

            if (!string.IsNullOrEmpty(listen))
            {
                string testId = context.Request["Id"];
                if (!string.IsNullOrEmpty(testId))
                {
                    // TryParse leaves test_id at 0 when Id is not a number, so the section is
                    // built for test 0, which yields empty lists unless such a test has parts.
                    int test_id = 0;
                    int.TryParse(testId, out test_id);
                    ViewTestListen(test_id);
                }
            }

            string read = context.Request["view_test_read"];

            if (!string.IsNullOrEmpty(read))
            {
                string testId = context.Request["Id"];
                if (!string.IsNullOrEmpty(testId))
                {
                    int test_id = 0;
                    int.TryParse(testId, out test_id);
                    ViewTestRead(test_id);
                }
            }

            // The showresult value is itself the answer sheet, a JSON array of objects such as
            // [{"question_id":"12_1","answer":"b"}]; Id only selects the test, which must exist
            // for grading to run.
            string showResult = context.Request["showresult"];

            if (!string.IsNullOrEmpty(showResult))
            {
                string testId = context.Request["Id"];
                if (!string.IsNullOrEmpty(testId))
                {
                    int test_id = 0;
                    int.TryParse(testId, out test_id);
                    UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
                    eng_test testInfo = ui.Get<eng_test>(t => t.test_id == test_id);

                    if (testInfo != null)
                    {
                        // Each element must carry question_id or the lookup below throws; answer
                        // may be absent, and such an item is treated as unanswered.
                        List<Dictionary<string, string>> candidateAnswer = serializer.Deserialize<List<Dictionary<string, string>>>(showResult);
                        // The key covers every question in the table, not just this test's, so
                        // each submitted id can be looked up in it directly.
                        var correctAnswer = ViewAnswer();
                        List<Dictionary<string, string>> finalresult = new List<Dictionary<string, string>>();

                        int i = 0;
                        foreach (var a in candidateAnswer)
                        {
                            string qId = a["question_id"].ToString();

                            // Item ids carry a suffix: for "12_3" the underscore sits at index 2,
                            // and Remove(2, 5 - 2) leaves "12", the stored question id. An id with
                            // no underscore, or one starting with it, is left as is.
                            if (qId.IndexOf("_") > 0)
                            {
                                qId = qId.Remove(qId.IndexOf("_"), qId.Length - qId.IndexOf("_"));
                            }

                            // The output keeps the submitted id with its suffix, so each result
                            // lines up with the exact item that was shown.
                            var tmp = new Dictionary<string, string>();
                            tmp.Add("question_id", a["question_id"]);
                            // question is the 1-based position in the submitted array, not a
                            // stored number: the third element gets "3".
                            tmp.Add("question", (i + 1).ToString());

                            // The stripped id must be numeric for Convert.ToInt32; explain is
                            // added only when the question row still exists.
                            var question = ui.Get<eng_question>(q => q.question_id.Equals(Convert.ToInt32(qId)));

                            if (question != null)
                            {
                                tmp.Add("explain", question.explain);
                            }

                            // get candidate's answer
                            if (a.Keys.Contains("answer"))
                            {
                                tmp.Add("selected", a["answer"]);
                            }
                            else
                            {
                                // Unanswered items still get a selected key, set to an empty
                                // string.
                                tmp.Add("selected", "");
                            }

                            // compare candidate's answer with correct answer
                            foreach (var c in correctAnswer)
                            {
                                // get correct answer
                                if (c["question_id"].Equals(a["question_id"]))
                                {
                                    // The correct answer comes trimmed and lower-cased from
                                    // ViewAnswer; an item whose id has no key entry gets neither
                                    // answer nor result.
                                    tmp.Add("answer", c["answer"]);

                                    // Both dictionaries are passed whole, so the outcome rests on
                                    // CompareResult.DictionaryEqual; the key side holds only
                                    // question_id and the lower-cased answer.
                                    if (CompareResult.DictionaryEqual(c, a))
                                    {
                                        tmp.Add("result", "True");
                                    }
                                    else
                                    {
                                        tmp.Add("result", "False");
                                    }
                                }
                            }


                            finalresult.Add(tmp);
                            i++;
                        }

                        ui.RenderWrite(finalresult);
                    }

                    // Disposed whether or not the test was found; the answer key used its own data
                    // layer inside ViewAnswer.
                    ui.Dispose();
                }
            }

            // point arrives as a request field and is stored as given; this branch does not
            // recompute it from any answers.
            string saveResult = context.Request["saveresult"];

            if (!string.IsNullOrEmpty(saveResult))
            {
                string Id = context.Request["Id"];
                string user = context.Request["user"];
                string point = context.Request["point"];

                // Only the signed-in member saves a result, and only for themselves.
                var ticket = Extension.GetTicket();
                if (!string.IsNullOrEmpty(Id) && !string.IsNullOrEmpty(user) && !string.IsNullOrEmpty(point) && ticket != null && user.Equals(ticket.Name))
                {
                    int test_id = 0;
                    // test_id stays 0 when Id does not parse; it is used only as the test id of a
                    // newly created result row.
                    int.TryParse(Id, out test_id);
                    BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                    // Only a test row flagged isrequest and owned by this user qualifies; without
                    // one, nothing is changed and nothing is written.
                    var test = bl.Get<eng_test>(t => t.test_id.Equals(Id) && t.isrequest.Equals(true) && t.username.Equals(user));

                    if (test != null)
                    {
                        // Marks the test as taken before the score is stored.
                        test.options = "tested";

                        bl.InsertOrUpdate<eng_test>(test);

                        // One result row per user and test: an existing row is overwritten with
                        // the new point and time instead of a second row being added.
                        var p = bl.Get<eng_result>(r => r.test_id.Equals(test.test_id) && r.username.Equals(user));

                        if (p == null)
                        {
                            eng_result n = new eng_result();
                            n.username = user;
                            n.test_id = test_id;
                            // point must be an integer string for Convert.ToInt32; the date is
                            // stored as text in the server's local time and culture format.
                            n.point = Convert.ToInt32(point);
                            n.date = DateTime.Now.ToString();
                            bl.InsertOrUpdate<eng_result>(n);
                        }
                        else
                        {
                            p.point = Convert.ToInt32(point);
                            p.date = DateTime.Now.ToString();
                            bl.InsertOrUpdate<eng_result>(p);
                        }

                        // "Save" is written only after both the test and the result record were
                        // updated.
                        context.Response.Write("Save");

                    }

                    bl.Dispose();
                }
            }

            //Send Error Question
            string send = context.Request["sendError"];

            if (!string.IsNullOrEmpty(send))
            {
                // qError is the id of the reported item, possibly with a suffix, and qValue is the
                // text sent with the report.
                string error = context.Request["qError"];
                string value = context.Request["qValue"];

                if (!string.IsNullOrEmpty(error) && !string.IsNullOrEmpty(value))
                {
                    int errorId = 0;

                    // "42_3" is cut to "42", because the report is stored on the question row
                    // rather than on one of its items.
                    if (error.IndexOf("_") > 0)
                    {
                        error = error.Remove(error.IndexOf("_"), error.Length - error.IndexOf("_"));
                    }

                    int.TryParse(error, out errorId);

                    // TryParse yields 0 for text that is not a number, so this guard drops
                    // malformed ids as well as zero and negative ones.
                    if (errorId > 0)
                    {
                        BusinessLayer<EnglishModelDataContext> bl = new BusinessLayer<EnglishModelDataContext>();
                        var v = bl.Get<eng_question>(q => q.question_id.Equals(errorId));

                        if (v != null)
                        {
                            // The report text replaces whatever options held, and error marks the
                            // question; a later report overwrites an earlier one.
                            v.options = value;
                            v.error = true;
                            bl.InsertOrUpdate<eng_question>(v);

                            // Written only when the question row was found and updated.
                            context.Response.Write("Thanks Send Comment!");
                        }

                        bl.Dispose();
                    }
                }
            }
        }



        /// <summary>
        /// Builds the listening section as one object with two outputs: listen, the parts with
        /// their question items, and media, a single flat playlist of audio URLs for all parts in
        /// the same order.
        /// </summary>
        private void ViewTestListen(int Id)
        {
            // Media URLs are made absolute from the request's host and port with an http scheme,
            // so a stored path such as /uploads/a.mp3 gets that prefix.
            string url = "http://" + HttpContext.Current.Request.Url.Authority;

            List<Dictionary<string, object>> listens = new List<Dictionary<string, object>>();
            List<Dictionary<string, string>> medias = new List<Dictionary<string, string>>();

            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();

            // AsEnumerable moves the filtering into memory, so Trim runs in C# on each part; only
            // active parts of this test with a listening format are kept, in ascending orderby.
            var parts = ui.List<eng_part>()
                .AsEnumerable().OrderBy(p => p.orderby).Where(p => p.test_id.Equals(Id))
                .Where(p => p.active.Equals(true))
                .Where(p => p.format.Trim().Equals("Photos") || p.format.Trim().Equals("QuestionResponse")
                    || p.format.Trim().Equals("Conversations") || p.format.Trim().Equals("Talks"));

            foreach (var part in parts)
            {
                var tmp = new Dictionary<string, object>();
                tmp.Add("title", PartTitle(part.format.Trim()));
                tmp.Add("description", PartDescription(part.format.Trim()));

                // A part's own audio, when set, enters the playlist before any clip of its
                // questions.
                if (!string.IsNullOrEmpty(part.files))
                {
                    var m = new Dictionary<string, string>();
                    m.Add("mp3", url + part.files);
                    medias.Add(m);
                }

                var ls = new List<Dictionary<string, string>>();

                // The part lists its questions as comma-separated ids; empty entries are dropped,
                // so "3,,7," gives 3 and then 7.
                string[] qId = part.question_id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                // i counts positions in the part's id list and also rises for ids that match no
                // active question, so with ids 3,9,7 and 9 inactive, question 7 still gets label
                // index 2.
                int i = 0;

                foreach (var q in qId)
                {
                    // Each id must be numeric; a missing or inactive question adds nothing to
                    // either output.
                    var question = ui.Get<eng_question>(o => o.question_id.Equals(Convert.ToInt32(q)) && o.active.Equals(true));

                    if (question != null)
                    {
                        string question_id = question.question_id.ToString();
                        string images = question.images;
                        string head = question.files;
                        string ext = Path.GetExtension(question.files ?? "").Replace(".", "");
                        string format = question.format.Trim();

                        // The question's own format decides the layout; a format outside these
                        // four, such as a reading one, contributes nothing.
                        switch (format)
                        {
                            case "Photos":
                            case "QuestionResponse":
                                var photoLabel = new Dictionary<string, string>();
                                // For ids 3 and 7 in a Photos part, the labels end in Photos-0.mp3
                                // and Photos-1.mp3; each label is followed by that question's
                                // audio, if any, and then a fixed 5-second silence.
                                photoLabel.Add("mp3", url + "/uploads/question/" + format + "-" + i.ToString() + ".mp3");
                                medias.Add(photoLabel);

                                if (!string.IsNullOrEmpty(head))
                                {
                                    var photoAudio = new Dictionary<string, string>();
                                    photoAudio.Add("mp3", url + head);
                                    medias.Add(photoAudio);
                                }

                                var tmp1 = new Dictionary<string, string>();
                                tmp1.Add("question_id", question_id);
                                tmp1.Add("question", QuestionRender.Format(question.question, question_id));
                                tmp1.Add("images", images);
                                tmp1.Add("format", format);
                                ls.Add(tmp1);

                                var photoSilence = new Dictionary<string, string>();
                                photoSilence.Add("mp3", url + "/uploads/silent/5s.mp3");
                                medias.Add(photoSilence);
                                break;
                            case "Conversations":
                            case "Talks":
                                var talkLabel = new Dictionary<string, string>();
                                // Conversation and talk labels come from /uploads/label/ instead
                                // of /uploads/question/ and follow the same index scheme.
                                talkLabel.Add("mp3", url + "/uploads/label/" + format + "-" + i.ToString() + ".mp3");
                                medias.Add(talkLabel);

                                if (!string.IsNullOrEmpty(head))
                                {
                                    var talkAudio = new Dictionary<string, string>();
                                    talkAudio.Add("mp3", url + head);
                                    medias.Add(talkAudio);
                                    // The long silence is added only together with the question's
                                    // audio, so a question without audio gets just its label clip.
                                    var talkSilence = new Dictionary<string, string>();
                                    talkSilence.Add("mp3", url + "/uploads/silent/silent30.mp3");
                                    medias.Add(talkSilence);
                                }

                                // One stored question becomes three items, _1 to _3, built from
                                // question, question2 and question3; these ids match the key
                                // ViewAnswer builds for these formats. Only the first item carries
                                // the images.
                                var tmp2 = new Dictionary<string, string>();
                                tmp2.Add("question_id", question_id + "_1");
                                tmp2.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                tmp2.Add("images", images);
                                tmp2.Add("format", format);
                                ls.Add(tmp2);

                                var tmp3 = new Dictionary<string, string>();
                                tmp3.Add("question_id", question_id + "_2");
                                tmp3.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                tmp3.Add("images", "");
                                tmp3.Add("format", format);
                                ls.Add(tmp3);

                                var tmp4 = new Dictionary<string, string>();
                                tmp4.Add("question_id", question_id + "_3");
                                tmp4.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                tmp4.Add("images", "");
                                tmp4.Add("format", format);
                                ls.Add(tmp4);
                                break;
                        }
                    }

                    i++;
                }

                tmp.Add("question", ls);
                listens.Add(tmp);
            }

            ui.Dispose();

            // Result shape: {listen: [{title, description, question: [items]}], media: [{mp3:
            // url}]}.
            var listen = new Dictionary<string, object>();
            listen.Add("listen", listens);
            listen.Add("media", medias);
            ui.RenderWrite(listen);
        }

        /// <summary>
        /// Builds the reading section like the listening one but with no media list: it keeps
        /// active parts of the four reading formats and expands each question into items by the
        /// question's own format.
        /// </summary>
        private void ViewTestRead(int Id)
        {
            List<Dictionary<string, object>> reads = new List<Dictionary<string, object>>();

            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();

            var parts = ui.List<eng_part>()
                .AsEnumerable().OrderBy(p => p.orderby).Where(p => p.test_id.Equals(Id))
                .Where(p => p.active.Equals(true))
                .Where(p => p.format.Trim().Equals("IncompleteSentences") || p.format.Trim().Equals("TextCompletion")
                    || p.format.Trim().Equals("ReadingComprehensionSingle") || p.format.Trim().Equals("ReadingComprehensionDouble"));

            foreach (var part in parts)
            {
                var tmp = new Dictionary<string, object>();
                tmp.Add("title", PartTitle(part.format.Trim()));
                tmp.Add("description", PartDescription(part.format.Trim()));

                var ls = new List<Dictionary<string, string>>();

                string[] qId = part.question_id.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (var q in qId)
                {
                    var question = ui.Get<eng_question>(o => o.question_id.Equals(Convert.ToInt32(q)) && o.active.Equals(true));

                    if (question != null)
                    {
                        string question_id = question.question_id.ToString();
                        string format = question.format.Trim();

                        switch (format)
                        {
                            // Items per stored question: one with the bare id for
                            // IncompleteSentences, three for TextCompletion, four for
                            // ReadingComprehensionSingle and five for ReadingComprehensionDouble,
                            // the same counts ViewAnswer uses.
                            case "IncompleteSentences":
                                var tmp1 = new Dictionary<string, string>();
                                tmp1.Add("question_id", question_id);
                                tmp1.Add("question", QuestionRender.Format(question.question, question_id));
                                tmp1.Add("format", format);
                                ls.Add(tmp1);
                                break;
                            case "TextCompletion":
                                var tmp2 = new Dictionary<string, string>();
                                tmp2.Add("question_id", question_id + "_1");
                                tmp2.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                tmp2.Add("format", format);
                                ls.Add(tmp2);

                                var tmp3 = new Dictionary<string, string>();
                                tmp3.Add("question_id", question_id + "_2");
                                tmp3.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                tmp3.Add("format", format);
                                ls.Add(tmp3);

                                var tmp4 = new Dictionary<string, string>();
                                tmp4.Add("question_id", question_id + "_3");
                                tmp4.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                tmp4.Add("format", format);
                                ls.Add(tmp4);
                                break;
                            case "ReadingComprehensionSingle":
                                var tmp5 = new Dictionary<string, string>();
                                tmp5.Add("question_id", question_id + "_1");
                                tmp5.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                tmp5.Add("format", format);
                                // The passage goes only on the first item, with each newline
                                // turned into an HTML line break; description must be non-null
                                // here or Replace throws.
                                tmp5.Add("description", question.description.Replace("\n", "<br/>"));
                                ls.Add(tmp5);

                                var tmp6 = new Dictionary<string, string>();
                                tmp6.Add("question_id", question_id + "_2");
                                tmp6.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                tmp6.Add("format", format);
                                ls.Add(tmp6);

                                var tmp7 = new Dictionary<string, string>();
                                tmp7.Add("question_id", question_id + "_3");
                                tmp7.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                tmp7.Add("format", format);
                                ls.Add(tmp7);

                                var tmp8 = new Dictionary<string, string>();
                                tmp8.Add("question_id", question_id + "_4");
                                tmp8.Add("question", QuestionRender.Format(question.question4, question_id + "_4"));
                                tmp8.Add("format", format);
                                ls.Add(tmp8);
                                break;
                            case "ReadingComprehensionDouble":
                                var tmp9 = new Dictionary<string, string>();
                                tmp9.Add("question_id", question_id + "_1");
                                tmp9.Add("question", QuestionRender.Format(question.question, question_id + "_1"));
                                tmp9.Add("format", format);
                                tmp9.Add("description", question.description.Replace("\n", "<br/>"));
                                ls.Add(tmp9);

                                var tmp10 = new Dictionary<string, string>();
                                tmp10.Add("question_id", question_id + "_2");
                                tmp10.Add("question", QuestionRender.Format(question.question2, question_id + "_2"));
                                tmp10.Add("format", format);
                                ls.Add(tmp10);

                                var tmp11 = new Dictionary<string, string>();
                                tmp11.Add("question_id", question_id + "_3");
                                tmp11.Add("question", QuestionRender.Format(question.question3, question_id + "_3"));
                                tmp11.Add("format", format);
                                ls.Add(tmp11);

                                var tmp12 = new Dictionary<string, string>();
                                tmp12.Add("question_id", question_id + "_4");
                                tmp12.Add("question", QuestionRender.Format(question.question4, question_id + "_4"));
                                tmp12.Add("format", format);
                                ls.Add(tmp12);

                                var tmp13 = new Dictionary<string, string>();
                                tmp13.Add("question_id", question_id + "_5");
                                tmp13.Add("question", QuestionRender.Format(question.question5, question_id + "_5"));
                                tmp13.Add("format", format);
                                ls.Add(tmp13);
                                break;
                        }
                    }
                }

                tmp.Add("question", ls);
                reads.Add(tmp);
            }

            ui.Dispose();

            // Result shape: {read: [{title, description, question: [items]}]}.
            var read = new Dictionary<string, object>();
            read.Add("read", reads);
            ui.RenderWrite(read);
        }

        /// <summary>
        /// Builds the answer key for every question in the table, with no filter on test or active
        /// flag. Each entry holds question_id in the suffixed form the rendering methods use and
        /// the answer trimmed and lower-cased. A TextCompletion question 12 with answers " B ", "c"
        /// and "D" yields 12_1 with b, 12_2 with c and 12_3 with d.
        /// </summary>
        private List<Dictionary<string, string>> ViewAnswer()
        {
            List<Dictionary<string, string>> selected = new List<Dictionary<string, string>>();

            UILayer<EnglishModelDataContext> ui = new UILayer<EnglishModelDataContext>();
            var questions = ui.List<eng_question>();

            foreach (var question in questions)
            {
                string question_id = question.question_id.ToString();
                string format = question.format.Trim();

                // Questions of any other format get no entries, so items submitted for them
                // receive neither answer nor result.
                switch (format)
                {
                    case "Photos":
                    case "QuestionResponse":
                    case "IncompleteSentences":
                        {
                            var tmp11 = new Dictionary<string, string>();
                            tmp11.Add("question_id", question_id);
                            tmp11.Add("answer", question.answer.Trim().ToLower());
                            selected.Add(tmp11);
                            break;
                        }
                    case "Conversations":
                    case "Talks":
                    case "TextCompletion":
                        {
                            var tmp11 = new Dictionary<string, string>();
                            tmp11.Add("question_id", question_id + "_1");
                            tmp11.Add("answer", question.answer.Trim().ToLower());
                            selected.Add(tmp11);

                            var tmp12 = new Dictionary<string, string>();
                            tmp12.Add("question_id", question_id + "_2");
                            tmp12.Add("answer", question.answer2.Trim().ToLower());
                            selected.Add(tmp12);

                            var tmp13 = new Dictionary<string, string>();
                            tmp13.Add("question_id", question_id + "_3");
                            tmp13.Add("answer", question.answer3.Trim().ToLower());
                            selected.Add(tmp13);
                            break;
                        }
                    case "ReadingComprehensionSingle":
                        {
                            var tmp11 = new Dictionary<string, string>();
                            tmp11.Add("question_id", question_id + "_1");
                            tmp11.Add("answer", question.answer.Trim().ToLower());
                            selected.Add(tmp11);

                            var tmp13 = new Dictionary<string, string>();
                            tmp13.Add("question_id", question_id + "_2");
                            tmp13.Add("answer", question.answer2.Trim().ToLower());
                            selected.Add(tmp13);

                            var tmp14 = new Dictionary<string, string>();
                            tmp14.Add("question_id", question_id + "_3");
                            tmp14.Add("answer", question.answer3.Trim().ToLower());
                            selected.Add(tmp14);

                            var tmp15 = new Dictionary<string, string>();
                            tmp15.Add("question_id", question_id + "_4");
                            tmp15.Add("answer", question.answer4.Trim().ToLower());
                            selected.Add(tmp15);
                            break;
                        }
                    case "ReadingComprehensionDouble":
                        {
                            var tmp11 = new Dictionary<string, string>();
                            tmp11.Add("question_id", question_id + "_1");
                            tmp11.Add("answer", question.answer.Trim().ToLower());
                            selected.Add(tmp11);

                            var tmp13 = new Dictionary<string, string>();
                            tmp13.Add("question_id", question_id + "_2");
                            tmp13.Add("answer", question.answer2.Trim().ToLower());
                            selected.Add(tmp13);

                            var tmp14 = new Dictionary<string, string>();
                            tmp14.Add("question_id", question_id + "_3");
                            tmp14.Add("answer", question.answer3.Trim().ToLower());
                            selected.Add(tmp14);

                            var tmp15 = new Dictionary<string, string>();
                            tmp15.Add("question_id", question_id + "_4");
                            tmp15.Add("answer", question.answer4.Trim().ToLower());
                            selected.Add(tmp15);

                            var tmp16 = new Dictionary<string, string>();
                            tmp16.Add("question_id", question_id + "_5");
                            tmp16.Add("answer", question.answer5.Trim().ToLower());
                            selected.Add(tmp16);
                            break;
                        }
                }
            }

            ui.Dispose();
            return selected;
        }

        /// <summary>
        /// Maps a trimmed format name to the heading shown above a part; an unknown format yields
        /// an empty string.
        /// </summary>
        private string PartTitle(string format)
        {
            string a = string.Empty;

            switch (format)
            {
                case "Photos":
                    a = "Part 1: Photos";
                    break;
                case "QuestionResponse":
                    a = "Part 2: Question Response";
                    break;
                case "Conversations":
                    a = "Part 3: Conversations";
                    break;
                case "Talks":
                    a = "Part 4: Talks";
                    break;
                case "IncompleteSentences":
                    a = "Part 5: Incomplete Sentences";
                    break;
                case "TextCompletion":
                    a = "Part 6: Text Completion";
                    break;
                case "ReadingComprehensionSingle":
                    a = "Part 7.1: Reading Comprehension Single";
                    break;
                case "ReadingComprehensionDouble":
                    a = "Part 7.2: Reading Comprehension Double";
                    break;
                default:
                    break;
            }

            return a;
        }

        /// <summary>
        /// Gives the instructions for a part under the same format names as PartTitle; the four
        /// reading formats share one sentence, and an unknown format yields an empty string.
        /// </summary>
        private string PartDescription(string format)
        {
            string a = string.Empty;

            switch (format)
            {
                case "Photos":
                    a = "Choose the statements that best describe the pictures.";
                    break;
                case "QuestionResponse":
                    a = "Listen to the question and choose the best response.";
                    break;
                case "Conversations":
                    a = "Directions: You will hear some conversations between two people. You will be asked to answer three questions about what the speakers say in each conversation. Select the best response to each question and mark the letter (A), (B), (C) or (D) on your answer sheet. The conversation will be spoken only one time and will not be printed in your test book.";
                    break;
                case "Talks":
                    a = "Directions:  you will hear some short talk; given by a single speaker. You will be asked to answer three questions about what the speaker says in each short talk. Select the best response to each question and mark the letter (A). (B), (C) or (D) on your answer sheet. The talks will be spoken only one time and will not be printed in your test book.";
                    break;
                case "IncompleteSentences":
                    a = "Choose the best answer to each question.";
                    break;
                case "TextCompletion":
                    a = "Choose the best answer to each question.";
                    break;
                case "ReadingComprehensionSingle":
                    a = "Choose the best answer to each question.";
                    break;
                case "ReadingComprehensionDouble":
                    a = "Choose the best answer to each question.";
                    break;
                default:
                    break;
            }

            return a;
        }

        #region IRouteHandler Members

        /// <summary>
        /// Routing hands back this same instance rather than creating a new handler.
        /// </summary>
        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        #endregion

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for another request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
