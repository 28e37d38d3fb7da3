-- advAboUsu: the collaborators (colabora.codcolab) of each case (numexp, iyear), with their reference and states; keyed by case and line (the highest plus one).
CREATE TABLE [dbo].[expcolab] (
    [numexp] int NOT NULL,
    [iyear] int NOT NULL,
    [linea] int NOT NULL,
    [codcolab] int NULL,
    [numreferencia] nvarchar(255) NULL,
    [estado1] nvarchar(255) NULL,
    [estado2] nvarchar(255) NULL,
    [estado3] nvarchar(255) NULL,
    CONSTRAINT [PK_expcolab] PRIMARY KEY CLUSTERED ([numexp] ASC, [iyear] ASC, [linea] ASC)
)
GO
