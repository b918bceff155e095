-- Tables of both data contexts (CoreModelDataContext and EnglishModelDataContext), in one database.

CREATE TABLE [core_user] (
  [user_id] INT NOT NULL AUTO_INCREMENT,
  [role_id] INT NULL,
  [username] LONGTEXT NULL,
  [password] LONGTEXT NULL,
  [email] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [isadmin] TINYINT(1) NOT NULL DEFAULT 0,
  [startdate] LONGTEXT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([user_id])
);

CREATE TABLE [core_role] (
  [role_id] INT NOT NULL AUTO_INCREMENT,
  [name] LONGTEXT NULL,
  [module] LONGTEXT NULL,
  PRIMARY KEY ([role_id])
);

CREATE TABLE [core_profile] (
  [profile_id] INT NOT NULL AUTO_INCREMENT,
  [user_id] INT NOT NULL DEFAULT 0,
  PRIMARY KEY ([profile_id])
);

CREATE TABLE [core_config] (
  [config_key] VARCHAR(100) NOT NULL,
  [config_value] LONGTEXT NULL,
  PRIMARY KEY ([config_key])
);

CREATE TABLE [core_category] (
  [category_id] INT NOT NULL AUTO_INCREMENT,
  [parent] INT NULL,
  [title] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [metakeyword] LONGTEXT NULL,
  [metadescription] LONGTEXT NULL,
  [orderby] INT NULL,
  [ismenu] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([category_id])
);

CREATE TABLE [core_new] (
  [news_id] INT NOT NULL AUTO_INCREMENT,
  [category_id] INT NULL,
  [category] LONGTEXT NULL,
  [tag] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [author] LONGTEXT NULL,
  [metakeyword] LONGTEXT NULL,
  [metadescription] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [publishdate] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [relation] LONGTEXT NULL,
  [hit] INT NULL,
  [orderby] INT NULL,
  [ishot] TINYINT(1) NOT NULL DEFAULT 0,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([news_id])
);

CREATE TABLE [core_product] (
  [product_id] INT NOT NULL AUTO_INCREMENT,
  [category_id] INT NULL,
  [category] LONGTEXT NULL,
  [tag] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [prices] DECIMAL(18,2) NULL,
  [discounts] DECIMAL(18,2) NULL,
  [createdate] LONGTEXT NULL,
  [publishdate] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [relation] LONGTEXT NULL,
  [metadescription] LONGTEXT NULL,
  [metakeyword] LONGTEXT NULL,
  [hit] INT NULL,
  [orderby] INT NULL,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [ishot] TINYINT(1) NOT NULL DEFAULT 0,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([product_id])
);

CREATE TABLE [core_introduction] (
  [introduction_id] INT NOT NULL AUTO_INCREMENT,
  [category_id] INT NULL,
  [title] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [date] LONGTEXT NULL,
  [metakeyword] LONGTEXT NULL,
  [metadescription] LONGTEXT NULL,
  [hit] INT NULL,
  [orderby] INT NULL,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([introduction_id])
);

CREATE TABLE [core_contact] (
  [contact_id] INT NOT NULL AUTO_INCREMENT,
  [email] LONGTEXT NULL,
  [fullname] LONGTEXT NULL,
  [phone] LONGTEXT NULL,
  [address] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [datecontact] LONGTEXT NULL,
  [reply] TINYINT(1) NULL,
  [comment] LONGTEXT NULL,
  [datereply] LONGTEXT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([contact_id])
);

CREATE TABLE [core_faq] (
  [faq_id] INT NOT NULL AUTO_INCREMENT,
  [fullname] LONGTEXT NULL,
  [email] LONGTEXT NULL,
  [phone] LONGTEXT NULL,
  [address] LONGTEXT NULL,
  [question] LONGTEXT NULL,
  [answer] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [orderby] INT NULL,
  [reply] TINYINT(1) NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([faq_id])
);

CREATE TABLE [core_event] (
  [event_id] INT NOT NULL AUTO_INCREMENT,
  [title] LONGTEXT NULL,
  [starttime] LONGTEXT NULL,
  [startcontent] LONGTEXT NULL,
  [endtime] LONGTEXT NULL,
  [endcontent] LONGTEXT NULL,
  [orderby] INT NULL,
  [hit] INT NULL,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([event_id])
);

CREATE TABLE [core_advertisement] (
  [advertisement_id] INT NOT NULL AUTO_INCREMENT,
  [title] LONGTEXT NULL,
  [url] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [width] LONGTEXT NULL,
  [height] LONGTEXT NULL,
  [embed] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [enddate] LONGTEXT NULL,
  [orderby] INT NULL,
  [hit] INT NULL,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([advertisement_id])
);

CREATE TABLE [core_tag] (
  [tag_id] INT NOT NULL AUTO_INCREMENT,
  [keyword] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [hit] INT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([tag_id])
);

CREATE TABLE [eng_classroom] (
  [classroom_id] INT NOT NULL AUTO_INCREMENT,
  [code] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [enddate] LONGTEXT NULL,
  [orderby] INT NULL,
  [ishot] TINYINT(1) NOT NULL DEFAULT 0,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([classroom_id])
);

CREATE TABLE [eng_code] (
  [code] VARCHAR(100) NOT NULL,
  [title] LONGTEXT NULL,
  PRIMARY KEY ([code])
);

CREATE TABLE [eng_course] (
  [course_id] INT NOT NULL AUTO_INCREMENT,
  [code] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [orderby] INT NULL,
  [ismenu] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [hit] INT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([course_id])
);

CREATE TABLE [eng_excercise] (
  [excercise_id] INT NOT NULL AUTO_INCREMENT,
  [lecture_id] INT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [question] LONGTEXT NULL,
  [answer] LONGTEXT NULL,
  [explain] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [orderby] INT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([excercise_id])
);

CREATE TABLE [eng_favorite] (
  [favorite_id] INT NOT NULL AUTO_INCREMENT,
  [username] LONGTEXT NULL,
  [lecture_id] INT NULL,
  [test_id] INT NULL,
  [date] LONGTEXT NULL,
  PRIMARY KEY ([favorite_id])
);

CREATE TABLE [eng_format] (
  [format] VARCHAR(100) NOT NULL,
  [title] LONGTEXT NULL,
  PRIMARY KEY ([format])
);

CREATE TABLE [eng_level] (
  [level] VARCHAR(100) NOT NULL,
  [title] LONGTEXT NULL,
  PRIMARY KEY ([level])
);

CREATE TABLE [eng_lecture] (
  [lecture_id] INT NOT NULL AUTO_INCREMENT,
  [table_id] INT NULL,
  [question_id] LONGTEXT NULL,
  [format] LONGTEXT NULL,
  [code] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [english] LONGTEXT NULL,
  [vietnam] LONGTEXT NULL,
  [note] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [orderby] INT NULL,
  [hit] INT NOT NULL DEFAULT 0,
  [ishot] TINYINT(1) NOT NULL DEFAULT 0,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([lecture_id])
);

CREATE TABLE [eng_part] (
  [part_id] INT NOT NULL AUTO_INCREMENT,
  [test_id] INT NULL,
  [format] LONGTEXT NULL,
  [question_id] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [orderby] INT NULL,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([part_id])
);

CREATE TABLE [eng_practice] (
  [practice_id] INT NOT NULL AUTO_INCREMENT,
  [course_id] INT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  PRIMARY KEY ([practice_id])
);

CREATE TABLE [eng_profile] (
  [profile_id] INT NOT NULL AUTO_INCREMENT,
  [user_id] INT NULL,
  [fullname] LONGTEXT NULL,
  [phone] LONGTEXT NULL,
  [address] LONGTEXT NULL,
  [favorites] LONGTEXT NULL,
  [avatar] LONGTEXT NULL,
  [website] LONGTEXT NULL,
  PRIMARY KEY ([profile_id])
);

CREATE TABLE [eng_question] (
  [question_id] INT NOT NULL AUTO_INCREMENT,
  [title] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [format] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [question] LONGTEXT NULL,
  [answer] LONGTEXT NULL,
  [question2] LONGTEXT NULL,
  [answer2] LONGTEXT NULL,
  [question3] LONGTEXT NULL,
  [answer3] LONGTEXT NULL,
  [question4] LONGTEXT NULL,
  [answer4] LONGTEXT NULL,
  [question5] LONGTEXT NULL,
  [answer5] LONGTEXT NULL,
  [explain] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  [date] LONGTEXT NULL,
  [orderby] INT NULL,
  [hit] INT NULL,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  [media] LONGTEXT NULL,
  [error] TINYINT(1) NULL,
  PRIMARY KEY ([question_id])
);

CREATE TABLE [eng_register] (
  [register_id] INT NOT NULL AUTO_INCREMENT,
  [classroom_id] INT NULL,
  [fullname] LONGTEXT NULL,
  [phone] LONGTEXT NULL,
  [email] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [date] LONGTEXT NULL,
  [status] LONGTEXT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([register_id])
);

CREATE TABLE [eng_result] (
  [id] INT NOT NULL AUTO_INCREMENT,
  [test_id] INT NULL,
  [username] LONGTEXT NULL,
  [point] INT NULL,
  [date] LONGTEXT NULL,
  PRIMARY KEY ([id])
);

CREATE TABLE [eng_schedule] (
  [schedule_id] INT NOT NULL AUTO_INCREMENT,
  [title] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [createdate] LONGTEXT NULL,
  [endate] LONGTEXT NULL,
  [orderby] INT NULL,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([schedule_id])
);

CREATE TABLE [eng_table] (
  [table_id] INT NOT NULL AUTO_INCREMENT,
  [course_id] INT NULL,
  [parent] INT NULL,
  [level] LONGTEXT NULL,
  [code] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [orderby] INT NULL,
  [hit] INT NULL,
  [isspecial] TINYINT(1) NOT NULL DEFAULT 0,
  [ishome] TINYINT(1) NOT NULL DEFAULT 0,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([table_id])
);

CREATE TABLE [eng_tabletime] (
  [tabletime_id] INT NOT NULL AUTO_INCREMENT,
  [title] LONGTEXT NULL,
  [year] LONGTEXT NULL,
  [month] LONGTEXT NULL,
  [week] LONGTEXT NULL,
  [monday] LONGTEXT NULL,
  [tuesday] LONGTEXT NULL,
  [wednesday] LONGTEXT NULL,
  [thursday] LONGTEXT NULL,
  [triday] LONGTEXT NULL,
  [saturday] LONGTEXT NULL,
  [sunday] LONGTEXT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([tabletime_id])
);

CREATE TABLE [eng_teacher] (
  [id] INT NOT NULL AUTO_INCREMENT,
  [fullname] LONGTEXT NULL,
  [technique] LONGTEXT NULL,
  [avatar] LONGTEXT NULL,
  [birthday] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [contents] LONGTEXT NULL,
  [date] LONGTEXT NULL,
  [orderby] INT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  PRIMARY KEY ([id])
);

CREATE TABLE [eng_test] (
  [test_id] INT NOT NULL AUTO_INCREMENT,
  [course_id] INT NULL,
  [code] LONGTEXT NULL,
  [title] LONGTEXT NULL,
  [description] LONGTEXT NULL,
  [images] LONGTEXT NULL,
  [files] LONGTEXT NULL,
  [time] INT NULL,
  [isrequest] TINYINT(1) NULL,
  [orderby] INT NULL,
  [active] TINYINT(1) NOT NULL DEFAULT 0,
  [username] LONGTEXT NULL,
  [date] LONGTEXT NULL,
  [options] LONGTEXT NULL,
  PRIMARY KEY ([test_id])
);
