-- Seed: site settings (the keys ConfigData lists), the question formats and levels the admin forms choose from,
-- one role holding every module of administrator/modules.xml, and one admin user.
-- The admin's user name (admin), password (admin123) and e-mail (admin@localhost) are stored as
-- VQData.Extension.Encrypt(value, true) gives them with the EncryptKey of web.config.
-- The mail settings point at the mail stand-in of stubs/ (127.0.0.1:2525, STARTTLS as localhost).

INSERT INTO [core_config] ([config_key], [config_value]) VALUES
  ('title_web', 'Trung tâm Anh ngữ'),
  ('meta_keyword', 'tiếng anh, toeic, khóa học'),
  ('meta_description', 'Học tiếng Anh trực tuyến'),
  ('info_company', 'Trung tâm Anh ngữ'),
  ('webmail_smtpserver', 'localhost'),
  ('webmail_smtport', '2525'),
  ('webmail_enablessl', 'True'),
  ('webmail_username', 'site@localhost'),
  ('webmail_password', 'mailpass'),
  ('support_online', ''),
  ('close_website', 'False'),
  ('close_reason', ''),
  ('embed_google', ''),
  ('embed_facebook', ''),
  ('powered_by', '');

INSERT INTO [eng_format] ([format], [title]) VALUES
  ('Photos', 'Part 1: Photos'),
  ('QuestionResponse', 'Part 2: Question - Response'),
  ('Conversations', 'Part 3: Conversations'),
  ('Talks', 'Part 4: Talks'),
  ('IncompleteSentences', 'Part 5: Incomplete Sentences'),
  ('TextCompletion', 'Part 6: Text Completion'),
  ('ReadingComprehensionSingle', 'Part 7: Reading Comprehension - Single passages'),
  ('ReadingComprehensionDouble', 'Part 7: Reading Comprehension - Double passages');

INSERT INTO [eng_level] ([level], [title]) VALUES
  ('Beginning', 'Beginning'),
  ('Intermediate', 'Intermediate'),
  ('Advanced', 'Advanced'),
  ('Working', 'Working proficiency'),
  ('Proficiency', 'Proficiency'),
  ('Professional', 'Professional proficiency');

INSERT INTO [core_role] ([role_id], [name], [module]) VALUES
  (1, 'Administrator', 'admin_index,admin_login,admin_forgetpassword,admin_change_pass,admin_popup_files,admin_core_category,admin_core_category_add,admin_core_category_edit,admin_core_category_view,admin_core_news,admin_core_news_add,admin_core_news_edit,admin_core_news_view,admin_core_product,admin_core_product_add,admin_core_product_edit,admin_core_product_view,admin_core_introduction,admin_core_introduction_add,admin_core_introduction_edit,admin_core_introduction_view,admin_core_tag,admin_core_tag_add,admin_core_tag_edit,admin_core_tag_view,admin_core_advertisement,admin_core_advertisement_add,admin_core_advertisement_edit,admin_core_advertisement_view,admin_core_event,admin_core_event_add,admin_core_event_edit,admin_core_event_view,admin_core_faq,admin_core_faq_add,admin_core_faq_edit,admin_core_faq_view,admin_core_contact,admin_core_contact_add,admin_core_contact_edit,admin_core_contact_view,admin_core_user,admin_core_user_add,admin_core_user_edit,admin_core_user_view,admin_core_role,admin_core_role_add,admin_core_role_edit,admin_core_role_view,admin_core_configs,admin_english_course,admin_english_course_add,admin_english_course_edit,admin_english_course_view,admin_english_table,admin_english_table_add,admin_english_table_edit,admin_english_table_view,admin_english_lecture,admin_english_lecture_add,admin_english_lecture_edit,admin_english_lecture_view,admin_english_excercise,admin_english_excercise_add,admin_english_excercise_edit,admin_english_excercise_view,admin_english_excercise_all,admin_english_question,admin_english_question_add,admin_english_question_edit,admin_english_question_view,admin_english_level,admin_english_level_view,admin_english_code,admin_english_code_add,admin_english_code_edit,admin_english_test,admin_english_test_add,admin_english_test_edit,admin_english_test_view,admin_english_part,admin_english_part_add,admin_english_part_edit,admin_english_part_view,admin_english_classroom,admin_english_classroom_add,admin_english_classroom_edit,admin_english_classroom_view,admin_english_register,admin_english_register_add,admin_english_register_edit,admin_english_register_view,admin_english_tabletime,admin_english_tabletime_add,admin_english_tabletime_edit,admin_english_tabletime_view,admin_english_schedule,admin_english_schedule_add,admin_english_schedule_edit,admin_english_schedule_view,admin_english_teacher,admin_english_teacher_add,admin_english_teacher_edit,admin_english_teacher_view,admin_english_practice,admin_english_practice_add,admin_english_practice_edit,admin_english_practice_view');

INSERT INTO [core_user] ([role_id], [username], [password], [email], [options], [isadmin], [startdate], [active]) VALUES
  (1, 'yMumr66N2CQ=', '2ai1zb523DpVKehaBD3q9A==', '+KxVeRJyTTt2hTs+JiwojQ==', '', 1, '01/01/2026', 1);
