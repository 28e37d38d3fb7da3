-- advAboUsu: the students related to a student (icodalumprincipal -> icodalumrelacionado); id is the identity.
CREATE TABLE [dbo].[alumrelalum] (
    [id] int IDENTITY(1,1) NOT NULL,
    [icodalumprincipal] int NULL,
    [icodalumrelacionado] int NULL,
    CONSTRAINT [PK_alumrelalum] PRIMARY KEY CLUSTERED ([id] ASC)
)
GO
