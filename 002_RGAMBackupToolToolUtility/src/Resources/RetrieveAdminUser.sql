SELECT u.UserName, m.Password, m.PasswordSalt
FROM dbo.aspnet_Users u
INNER JOIN dbo.aspnet_Membership m ON m.UserId = u.UserId
WHERE u.UserName = '{0}'
