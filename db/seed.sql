-- Data a person needs to use the sites. Loaded by db/db.sh into an empty database.
SET NAMES utf8mb4;

-- Regions: provinces, their cities and districts (IsOpen=1: offered on the site)
INSERT INTO Area_province (provinceID, province, IsOpen) VALUES
(110000, '北京市', 1),
(310000, '上海市', 1),
(320000, '江苏省', 0),
(440000, '广东省', 1);

INSERT INTO Area_city (cityID, city, father, IsOpen) VALUES
(110100, '北京市', 110000, 1),
(310100, '上海市', 310000, 1),
(320100, '南京市', 320000, 0),
(320500, '苏州市', 320000, 0),
(440100, '广州市', 440000, 1),
(440300, '深圳市', 440000, 1);

INSERT INTO Area_area (areaID, area, father) VALUES
(110101, '东城区', 110100),
(110102, '西城区', 110100),
(110105, '朝阳区', 110100),
(110106, '丰台区', 110100),
(110107, '石景山区', 110100),
(110108, '海淀区', 110100),
(310101, '黄浦区', 310100),
(310104, '徐汇区', 310100),
(310105, '长宁区', 310100),
(310106, '静安区', 310100),
(310107, '普陀区', 310100),
(310109, '虹口区', 310100),
(310110, '杨浦区', 310100),
(310112, '闵行区', 310100),
(310113, '宝山区', 310100),
(310114, '嘉定区', 310100),
(310115, '浦东新区', 310100),
(310116, '金山区', 310100),
(310117, '松江区', 310100),
(310118, '青浦区', 310100),
(310120, '奉贤区', 310100),
(310151, '崇明区', 310100),
(320102, '玄武区', 320100),
(320104, '秦淮区', 320100),
(320106, '鼓楼区', 320100),
(320505, '虎丘区', 320500),
(320506, '吴中区', 320500),
(320508, '姑苏区', 320500),
(440103, '荔湾区', 440100),
(440104, '越秀区', 440100),
(440105, '海珠区', 440100),
(440106, '天河区', 440100),
(440111, '白云区', 440100),
(440303, '罗湖区', 440300),
(440304, '福田区', 440300),
(440305, '南山区', 440300),
(440306, '宝安区', 440300),
(440307, '龙岗区', 440300);

-- Subject types and subjects
INSERT INTO CanTeachScienceType (ID, TypeName) VALUES
(1, '小学'),
(2, '初中'),
(3, '高中'),
(4, '外语'),
(12, '艺术');

INSERT INTO CanTeachScience (CanTeachScienceName, CanTeachScienceTypeID, Orders) VALUES
('小学语文', 1, 4), ('小学数学', 1, 3), ('小学英语', 1, 2), ('小学奥数', 1, 1),
('初中语文', 2, 5), ('初中数学', 2, 4), ('初中英语', 2, 3), ('初中物理', 2, 2), ('初中化学', 2, 1),
('高中语文', 3, 6), ('高中数学', 3, 5), ('高中英语', 3, 4), ('高中物理', 3, 3), ('高中化学', 3, 2), ('高中生物', 3, 1),
('英语口语', 4, 4), ('日语', 4, 3), ('法语', 4, 2), ('德语', 4, 1),
('钢琴', 12, 5), ('小提琴', 12, 4), ('吉他', 12, 3), ('美术', 12, 2), ('书法', 12, 1);

-- Standings; TeacherStanding: 1 名校大学生, 2 专业教师, 3 海归外籍人士, 4 专业人士其它, 5 No1教员
INSERT INTO Standing (StandingName, TeacherStanding, Orders) VALUES
('大一学生', 1, 1), ('大二学生', 1, 2), ('大三学生', 1, 3), ('大四学生', 1, 4), ('研究生', 1, 5), ('博士生', 1, 6),
('在职教师', 2, 1), ('退休教师', 2, 2), ('培训机构教师', 2, 3),
('海归人士', 3, 1), ('外籍人士', 3, 2),
('其他专业人士', 4, 1),
('金牌教员', 5, 1);

-- Degrees
INSERT INTO EducationDegree (EducationDegreeName, Columns, Orders) VALUES
('高中', 1, 1), ('大专', 1, 2), ('本科', 1, 3), ('硕士', 1, 4), ('博士', 1, 5);

-- Teaching school types (Shanghai)
INSERT INTO TeachSchoolType (TeachSchoolTypeName, ProvinceID, CityID, Orders) VALUES
('小学', 310000, 310100, 1),
('普通初中', 310000, 310100, 2),
('重点初中', 310000, 310100, 3),
('普通高中', 310000, 310100, 4),
('市重点高中', 310000, 310100, 5),
('大学', 310000, 310100, 6);

-- Schools
INSERT INTO School (SchoolName, ProvinceID, CityID, Columns, Orders) VALUES
('复旦大学', 310000, 310100, 1, 1),
('上海交通大学', 310000, 310100, 1, 2),
('同济大学', 310000, 310100, 1, 3),
('华东师范大学', 310000, 310100, 1, 4),
('北京大学', 110000, 110100, 1, 1),
('清华大学', 110000, 110100, 1, 2),
('中山大学', 440000, 440100, 1, 1),
('深圳大学', 440000, 440300, 1, 1);

-- Teachable areas (Shanghai's districts)
INSERT INTO CanTeachAddress (CanTeachAddressName, ProvinceID, CityID, Columns, Orders)
SELECT area, 310000, 310100, 1, areaID - 310100 FROM Area_area WHERE father = 310100 ORDER BY areaID;

-- Back-office administrator: admin / admin888, every power (one '1' per AdminPowerType member)
INSERT INTO SystemAdmin (UserName, Power, UserPwd, TruePwd, TypeID, Rank, RegIP) VALUES
('admin', '11111111111111111111', '7FEF6171469E80D32C0559F88B377245', 'admin888', 2, 1, '127.0.0.1');

-- The site's own account, sender of system messages (UserService.GetZiShenAdmin); it cannot log in
INSERT INTO Teacher (ID, SarialNumber, UserName, ProvinceID, CityID, LoginPassword, RegisterDate, RegisterIP, IsDel) VALUES
('b23d0e0c6f9e4171a4ecd245983177eb', 'T000000000000001', '资深家教网', 310000, 310100, '', NOW(), '127.0.0.1', 0);
