/*
 * Defines plain data holders for forum posts and their replies, users, news and news categories,
 * articles and article categories, survey questions and answers, and featured goods. Each class
 * pairs a private field with a get/set property that reads and writes it directly, with no checks,
 * so any value is accepted, including null or a negative number. Related records are linked two
 * ways at once: by a flat int id or copied name, and by a reference to the related object (User,
 * NewsCote, ArticleCote, Qest). Nothing in these classes keeps those two links in step. Every
 * class except Class1 carries [Serializable], so its private fields, by name and type, form its
 * serialized shape.
 */
using System;


namespace Models
{
    /// <summary>
    /// 帖子
    /// </summary>
    [Serializable]
    public class Invitation
    {
        /// <summary>
        /// Defaults to 0 until assigned. No class here generates ids, so whatever loads or saves a
        /// post must fill it. Because runtime serialization records fields by name, renaming this
        /// or any other private field changes the serialized form.
        /// </summary>
        private int invitationid;
        /// <summary>
        /// 帖子ID
        /// </summary>
        public int Invitationid
        {
            get { return invitationid; }
            set { invitationid = value; }
        }
        /// <summary>
        /// Starts as string.Empty rather than null, so a freshly created post can have its title
        /// read, measured or concatenated without a null check. Assigning null later is still
        /// accepted.
        /// </summary>
        private string invi_title = string.Empty;
        /// <summary>
        /// 标题
        /// </summary>
        public string Invi_title
        {
            get { return invi_title; }
            set { invi_title = value; }
        }
        private string invi_contents = string.Empty;
        /// <summary>
        /// 内容
        /// </summary>
        public string Invi_contents
        {
            get { return invi_contents; }
            set { invi_contents = value; }
        }
        /// <summary>
        /// If never assigned, this holds DateTime.MinValue, because DateTime is a value type with
        /// no null state.
        /// </summary>
        private DateTime invi_time;
        /// <summary>
        /// 发贴时间
        /// </summary>
        public DateTime Invi_time
        {
            get { return invi_time; }
            set { invi_time = value; }
        }
        /// <summary>
        /// Userid, Username, Users and Userimage each describe the poster separately. Setting Users
        /// does not update Userid or Username, and setting those does not touch Users, so a caller
        /// must fill every form it will later read.
        /// </summary>
        private int userid;
        /// <summary>
        /// 发贴人ID
        /// </summary>
        public int Userid
        {
            get { return userid; }
            set { userid = value; }
        }
        /// <summary>
        /// Unlike the title and contents, this field has no initializer and starts as null. Reading
        /// Username.Length on a fresh post throws NullReferenceException.
        /// </summary>
        private string username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// Serializing an Invitation also serializes the User held here, which works because User
        /// is marked [Serializable] as well. Null by default.
        /// </summary>
        private User user;
        /// <summary>
        /// 外键用户表（用户名）、
        /// </summary>
        public User Users
        {
            get { return user; }
            set { user = value; }
        }
        private int invi_click;
        /// <summary>
        /// 浏览次数
        /// </summary>
        public int Invi_click
        {
            get { return invi_click; }
            set { invi_click = value; }
        }
        /// <summary>
        /// A stored count that is not computed from any Reviews objects. Adding or removing replies
        /// leaves it unchanged unless the caller sets it.
        /// </summary>
        private int reviNum;
        /// <summary>
        /// 帖子相关回复数
        /// </summary>
        public int ReviNum
        {
            get { return reviNum; }
            set { reviNum = value; }
        }

        /// <summary>
        /// Has no initializer, so it is null until set. It is held flat beside Users, whose own
        /// Userimage is a separate value.
        /// </summary>
        private string userimage;

        public string Userimage
        {
            get { return userimage; }
            set { userimage = value; }
        }
    }
    /// <summary>
    /// 文章分类
    /// </summary>
    [Serializable]
    public class ArticleCote
    {
        /// <summary>
        /// 文章类型
        /// </summary>
        private int arti_coteid;
        /// <summary>
        /// The summary above the private field belongs to that field; this property only exposes
        /// it. Article keeps its own copy of this id in Arti_coteid.
        /// </summary>
        public int Arti_coteid
        {
            get { return arti_coteid; }
            set { arti_coteid = value; }
        }
        private string arti_cotename;
        /// <summary>
        /// 文章类型名
        /// </summary>
        public string Arti_cotename
        {
            get { return arti_cotename; }
            set { arti_cotename = value; }
        }
    }
    /// <summary>
    /// 用户
    /// </summary>
    [Serializable]
    public class User
    {

        /// <summary>
        /// Defaults to 0. Invitation, Reviews and Article each carry their own int Userid that is
        /// matched to this one only by value.
        /// </summary>
        private int userid;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Userid
        {
            get { return userid; }
            set { userid = value; }
        }
        private string username = string.Empty;
        /// <summary>
        /// 用户名称
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        /// <summary>
        /// Stores the string exactly as assigned, starting as string.Empty. Nothing here transforms
        /// or checks it, and serializing a User writes this field along with the others.
        /// </summary>
        private string pwd = string.Empty;
        /// <summary>
        /// 用户密码
        /// </summary>
        public string Pwd
        {
            get { return pwd; }
            set { pwd = value; }
        }
        /// <summary>
        /// A bare int defaulting to 0. No allowed values are defined or checked in this class.
        /// </summary>
        private int lim;
        /// <summary>
        /// 用户权限
        /// </summary>
        public int Lim
        {
            get { return lim; }
            set { lim = value; }
        }

        private string userimage;
        /// <summary>
        /// 用户图片
        /// </summary>
        public string Userimage
        {
            get { return userimage; }
            set { userimage = value; }
        }
    }
    public class Class1
    {
    }

    /// <summary>
    /// 调查问卷的回答
    /// </summary>
    [Serializable]
    public class Answer
    {
        /// <summary>
        /// Defaults to 0. The class assigns no ids itself.
        /// </summary>
        private int answerid;
        /// <summary>
        /// 编号
        /// </summary>
        public int Answerid
        {
            get { return answerid; }
            set { answerid = value; }
        }
        private string answername;
        /// <summary>
        /// 回复的内容
        /// </summary>
        public string Answername
        {
            get { return answername; }
            set { answername = value; }
        }
        /// <summary>
        /// Despite its name, this field holds a whole Qest, not its int id. The number is reached
        /// through Quesid.Quesid, which throws NullReferenceException while this field is still
        /// null, its default.
        /// </summary>
        private Qest quesid;
        /// <summary>
        /// 外键回答问卷的问题
        /// </summary>
        public Qest Quesid
        {
            get { return quesid; }
            set { quesid = value; }
        }
    }
    /// <summary>
    /// 新闻分类
    /// </summary>
    [Serializable]
    public class NewsCote
    {
        /// <summary>
        /// Defaults to 0. News copies this value into its own News_coteid.
        /// </summary>
        private int news_coteid;
        /// <summary>
        /// 新闻分类ID
        /// </summary>
        public int News_coteid
        {
            get { return news_coteid; }
            set { news_coteid = value; }
        }
        private string news_cotename;
        /// <summary>
        /// 新闻分类名
        /// </summary>
        public string News_cotename
        {
            get { return news_cotename; }
            set { news_cotename = value; }
        }
    }
    /// <summary>
    /// 调查问卷的问题
    /// </summary>
    [Serializable]
    public class Qest
    {
        private int quesid;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Quesid
        {
            get { return quesid; }
            set { quesid = value; }
        }
        /// <summary>
        /// The only string in Qest, and it starts as string.Empty, so a new question reads as empty
        /// text rather than null.
        /// </summary>
        private string question = string.Empty;
        /// <summary>
        /// 问题内容
        /// </summary>
        public string Question
        {
            get { return question; }
            set { question = value; }
        }
        /// <summary>
        /// Answer_1 through Answer_3 are ints defaulting to 0, not text, even though they are
        /// described as options. The meaning of the numbers is left to callers.
        /// </summary>
        private int answer_1;
        /// <summary>
        /// 选项A
        /// </summary>
        public int Answer_1
        {
            get { return answer_1; }
            set { answer_1 = value; }
        }
        private int answer_2;
        /// <summary>
        /// 选项B
        /// </summary>
        public int Answer_2
        {
            get { return answer_2; }
            set { answer_2 = value; }
        }
        private int answer_3;
        /// <summary>
        /// 选项M
        /// </summary>
        public int Answer_3
        {
            get { return answer_3; }
            set { answer_3 = value; }
        }

    }
    /// <summary>
    /// 精品
    /// </summary>
    [Serializable]
    public class Goods
    {
        /// <summary>
        /// Defaults to 0. No id is generated here.
        /// </summary>
        private int goodsid;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Goodsid
        {
            get { return goodsid; }
            set { goodsid = value; }
        }
        /// <summary>
        /// Goodsname, Introduce and Author all start as string.Empty, while GoodsImage starts as
        /// null.
        /// </summary>
        private string goodsname = string.Empty;
        /// <summary>
        /// 商品名称
        /// </summary>
        public string Goodsname
        {
            get { return goodsname; }
            set { goodsname = value; }
        }
        private string introduce = string.Empty;
        /// <summary>
        /// 商品介绍
        /// </summary>
        public string Introduce
        {
            get { return introduce; }
            set { introduce = value; }
        }
        private string author = string.Empty;
        /// <summary>
        /// 商品作者
        /// </summary>
        public string Author
        {
            get { return author; }
            set { author = value; }
        }
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        private DateTime goodstime;
        /// <summary>
        /// 上架时间
        /// </summary>
        public DateTime Goodstime
        {
            get { return goodstime; }
            set { goodstime = value; }
        }

        /// <summary>
        /// No initializer, so a new Goods has a null image string, unlike its other text fields.
        /// </summary>
        private string goodsImage;
        /// <summary>
        /// 图片
        /// </summary>
        public string GoodsImage
        {
            get { return goodsImage; }
            set { goodsImage = value; }
        }
    }

    /// <summary>
    /// 新闻
    /// </summary>
    [Serializable]
    public class News
    {
        private int newsid;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Newsid
        {
            get { return newsid; }
            set { newsid = value; }
        }

        /// <summary>
        /// Title, News_contents and News_author start as string.Empty, while News_cotename starts
        /// as null.
        /// </summary>
        private string title = string.Empty;
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
        private string news_contents = string.Empty;
        /// <summary>
        /// 内容
        /// </summary>
        public string News_contents
        {
            get { return news_contents; }
            set { news_contents = value; }
        }

        private string news_author = string.Empty;
        /// <summary>
        /// 作者
        /// </summary>
        public string News_author
        {
            get { return news_author; }
            set { news_author = value; }
        }
        /// <summary>
        /// Holds DateTime.MinValue until set.
        /// </summary>
        private DateTime newstime;
        /// <summary>
        /// 编写时间
        /// </summary>
        public DateTime Newstime
        {
            get { return newstime; }
            set { newstime = value; }
        }
        /// <summary>
        /// The news type. It duplicates NewsCote.News_coteid with no link between them, so the two
        /// can disagree.
        /// </summary>
        private int news_coteid;
        /// <summary>
        /// 新闻类型
        /// </summary>
        public int News_coteid
        {
            get { return news_coteid; }
            set { news_coteid = value; }
        }

        /// <summary>
        /// Holds the category object, while News_coteid and News_cotename hold flat copies of its
        /// id and name. Setting this reference changes neither copy.
        /// </summary>
        private NewsCote newscote;
        /// <summary>
        /// 外键分类表（新闻分类名）
        /// </summary>
        public NewsCote NewsCote
        {
            get { return newscote; }
            set { newscote = value; }
        }
        /// <summary>
        /// A copy of the category name kept apart from NewsCote.News_cotename. It starts as null.
        /// </summary>
        private string news_cotename;
        /// <summary>
        /// 新闻分类名
        /// </summary>
        public string News_cotename
        {
            get { return news_cotename; }
            set { news_cotename = value; }
        }
    }
    /// <summary>
    /// 帖子的回复
    /// </summary>
    [Serializable]
    public class Reviews
    {
        /// <summary>
        /// Defaults to 0. No id is generated here.
        /// </summary>
        private int revi_id;
        /// <summary>
        /// 自动编号
        /// </summary>
        public int Revi_id
        {
            get { return revi_id; }
            set { revi_id = value; }
        }
        /// <summary>
        /// Stores only the poster's number. Username, Users and Userimage hold the same poster in
        /// other forms, and none of them updates the others.
        /// </summary>
        private int userid;
        /// <summary>
        /// 发贴人ID
        /// </summary>
        public int Userid
        {
            get { return userid; }
            set { userid = value; }
        }
        /// <summary>
        /// Links the reply to its post by number only, since Reviews holds no Invitation reference.
        /// Invi_title and Invi_click are therefore separate copies of that post's values, which
        /// must be filled by the caller.
        /// </summary>
        private int invitationid;
        /// <summary>
        /// 帖子ID
        /// </summary>
        public int Invitationid
        {
            get { return invitationid; }
            set { invitationid = value; }
        }
        /// <summary>
        /// Has no initializer, so it is null on a new reply, whereas Invitation's contents start as
        /// string.Empty.
        /// </summary>
        private string revi_contents;
        /// <summary>
        /// 回复内容
        /// </summary>
        public string Revi_contents
        {
            get { return revi_contents; }
            set { revi_contents = value; }
        }
        /// <summary>
        /// Holds DateTime.MinValue until assigned.
        /// </summary>
        private DateTime submit_date;
        /// <summary>
        /// 回复时间
        /// </summary>
        public DateTime Submit_date
        {
            get { return submit_date; }
            set { submit_date = value; }
        }
        private string invi_title;
        /// <summary>
        /// 帖子主题
        /// </summary>
        public string Invi_title
        {
            get { return invi_title; }
            set { invi_title = value; }
        }
        private string username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        private User user;
        /// <summary>
        /// 外键用户表（用户名）
        /// </summary>
        public User Users
        {
            get { return user; }
            set { user = value; }
        }
        /// <summary>
        /// A stored copy of a view count. It is read and written independently of
        /// Invitation.Invi_click.
        /// </summary>
        private int invi_click;
        /// <summary>
        /// 浏览次数
        /// </summary>
        public int Invi_click
        {
            get { return invi_click; }
            set { invi_click = value; }
        }

        private string userimage;

        public string Userimage
        {
            get { return userimage; }
            set { userimage = value; }
        }
    }

    /// <summary>
    /// 文章
    /// </summary>
    [Serializable]
    public class Article
    {
        /// <summary>
        /// Defaults to 0. The class assigns no ids itself.
        /// </summary>
        private int arti_id;
        /// <summary>
        /// 文章ID
        /// </summary>
        public int Arti_id
        {
            get { return arti_id; }
            set { arti_id = value; }
        }
        /// <summary>
        /// Arti_title and Arti_contents start as string.Empty, while Username and Arti_cotename
        /// start as null.
        /// </summary>
        private string arti_title = string.Empty;
        /// <summary>
        /// 文章标题
        /// </summary>
        public string Arti_title
        {
            get { return arti_title; }
            set { arti_title = value; }
        }
        private string arti_contents = string.Empty;
        /// <summary>
        /// 文章内容
        /// </summary>
        public string Arti_contents
        {
            get { return arti_contents; }
            set { arti_contents = value; }
        }
        /// <summary>
        /// Users, Userid and Username each describe the author separately. Assigning a User here
        /// does not fill Userid or Username.
        /// </summary>
        private User user;
        /// <summary>
        /// 外键用户表（发文者、用户名）
        /// </summary>
        public User Users
        {
            get { return user; }
            set { user = value; }
        }
        private int userid;
        /// <summary>
        /// 发文者ID
        /// </summary>
        public int Userid
        {
            get { return userid; }
            set { userid = value; }
        }

        /// <summary>
        /// Holds DateTime.MinValue until set.
        /// </summary>
        private DateTime arti_time;
        /// <summary>
        /// 编写时间
        /// </summary>
        public DateTime Arti_time
        {
            get { return arti_time; }
            set { arti_time = value; }
        }
        /// <summary>
        /// The article category ID. It duplicates Arti_cote.Arti_coteid, and nothing keeps the two
        /// equal.
        /// </summary>
        private int arti_coteid;
        /// <summary>
        /// 文章分类ID
        /// </summary>
        public int Arti_coteid
        {
            get { return arti_coteid; }
            set { arti_coteid = value; }
        }

        private string username;
        /// <summary>
        /// 用户名
        /// </summary>
        public string Username
        {
            get { return username; }
            set { username = value; }
        }

        /// <summary>
        /// A flat copy of the category name that is independent of Arti_cote.Arti_cotename.
        /// </summary>
        private string arti_cotename;
        /// <summary>
        /// 文章分类名
        /// </summary>
        public string Arti_cotename
        {
            get { return arti_cotename; }
            set { arti_cotename = value; }
        }

        /// <summary>
        /// Holds the category object next to the flat Arti_coteid and Arti_cotename copies. A newly
        /// created Article has this reference null while Arti_coteid is 0.
        /// </summary>
        private ArticleCote arti_cote;
        /// <summary>
        /// 外键文章分类
        /// </summary>
        public ArticleCote Arti_cote
        {
            get { return arti_cote; }
            set { arti_cote = value; }
        }
    }
}
