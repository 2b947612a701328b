-- The site's schema, in T-SQL; the rows are those that jobs need and no page creates.
create table [user] (
    userid int identity(1,1) primary key,
    username nvarchar(50) not null,
    pwd nvarchar(50) not null,
    lim int not null,
    userimage nvarchar(200) not null
);
create table newscote (
    news_coteid int identity(1,1) primary key,
    news_cotename nvarchar(50) not null
);
create table news (
    newsid int identity(1,1) primary key,
    title nvarchar(200) not null,
    news_contents nvarchar(4000) not null,
    news_author nvarchar(50) not null,
    newstime datetime not null,
    news_coteid int not null
);
create table articlecote (
    arti_coteid int identity(1,1) primary key,
    arti_cotename nvarchar(50) not null
);
create table article (
    arti_id int identity(1,1) primary key,
    arti_title nvarchar(200) not null,
    arti_contents nvarchar(4000) not null,
    arti_time datetime not null,
    arti_coteid int not null,
    userid int not null
);
create table Goods (
    goodsid int identity(1,1) primary key,
    goodsname nvarchar(200) not null,
    introduce nvarchar(4000) not null,
    author nvarchar(50) not null,
    goodstime datetime not null,
    goodsImage nvarchar(200) not null
);
create table invitation (
    invitationid int identity(1,1) primary key,
    invi_title nvarchar(200) not null,
    invi_contents nvarchar(4000) not null,
    invi_time datetime not null,
    userid int not null,
    invi_click int not null
);
create table review (
    revi_id int identity(1,1) primary key,
    invitationid int not null,
    userid int not null,
    revi_contents nvarchar(4000) not null,
    submit_date datetime not null
);
create table ques (
    quesid int identity(1,1) primary key,
    question nvarchar(200) not null,
    answer_1 int not null,
    answer_2 int not null,
    answer_3 int not null
);
create table answer (
    answerid int identity(1,1) primary key,
    answername nvarchar(200) not null,
    quesid int not null
);
insert into [user](username, pwd, lim, userimage) values ('admin', 'admin', 1, '~/images/userimage/default.gif');
insert into newscote(news_cotename) values ('国内新闻');
insert into newscote(news_cotename) values ('国际新闻');
insert into articlecote(arti_cotename) values ('心情');
insert into articlecote(arti_cotename) values ('情感');
insert into articlecote(arti_cotename) values ('生活');
insert into articlecote(arti_cotename) values ('随笔');
insert into articlecote(arti_cotename) values ('诗歌');
insert into articlecote(arti_cotename) values ('散文');
insert into articlecote(arti_cotename) values ('杂谈');
insert into articlecote(arti_cotename) values ('故事');
insert into ques(question, answer_1, answer_2, answer_3) values ('你喜欢本站吗？', 0, 0, 0);
insert into answer(answername, quesid) values ('喜欢', 1);
insert into answer(answername, quesid) values ('一般', 1);
insert into answer(answername, quesid) values ('不喜欢', 1);
