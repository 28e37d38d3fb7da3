-- advAboUsu: the e-mail addresses of the other personal records (codigo) of each kind (origen: 1 lawyer, 2 solicitor, 3 contact, 4 opposing party, 5 co-litigant ...), one of them main (principal); id is the identity.
CREATE TABLE [dbo].[diremail] (
    [id] int IDENTITY(1,1) NOT NULL,
    [codigo] int NULL,
    [email] nvarchar(255) NULL,
    [principal] smallint NULL,
    [origen] int NULL,
    [estado] nvarchar(255) NULL,
    CONSTRAINT [PK_diremail] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
